/*
 * Supplies the lineup singleton: GetInstance creates a MyLineup in the shared
 * LineupManager.instance_ field on first use, and the parameterless Start calls the base Start
 * with 1.
 */
using kairo.unity.system.lineup.ui;

namespace system.lineup
{
    public class MyLineup : LineupManager
    {
        internal MyLineup()
        {
        }
        public static MyLineup GetInstance()
        {
            if (LineupManager.instance_ == null) LineupManager.instance_ = new MyLineup();
            return (MyLineup)LineupManager.instance_;
        }
        public void Start()
        {
            Start(1);
        }
    }
}
