namespace EvtaLin
{
    /// <summary>
    /// One entry of the recent-project list, kept in Settings.RecentProject as name:#path:#time:#.
    /// </summary>
    public class RecentProjects
    {
        public RecentProjects(string projectName, string projectPath, string lastOpenedTime)
        {
            ProjectName = projectName;
            ProjectPath = projectPath;
            LastOpenedTime = lastOpenedTime;
        }

        public string ProjectName { get; set; }
        public string ProjectPath { get; set; }
        public string LastOpenedTime { get; set; }
    }
}
