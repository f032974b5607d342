namespace FireLauncher
{
    public static class DataMembers
    {
        public static class Members
        {
            // Columns of the launchlets table: [0] the launchlet's name, [1] its command.
            public static readonly string[] ColsLaunchlets = { "Name", "Command" };
        }
    }
}
