/*
 * Exposes one process-wide current game context through a static property. It is null until
 * assigned, and each assignment replaces it for every reader; the example and each test
 * constructor assign it.
 */
using Supremacy.Tech;

namespace Supremacy.Game
{
    public class GameContext
    {
        static GameContext _current;
        readonly TechDatabase _techDatabase;

        public GameContext(TechDatabase techDatabase)
        {
            _techDatabase = techDatabase;
        }

        /// <summary>
        /// The current game's context.
        /// </summary>
        public static GameContext Current
        {
            get { return _current; }
            set { _current = value; }
        }

        public TechDatabase TechDatabase { get { return _techDatabase; } }
    }
}
