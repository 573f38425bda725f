namespace CydaVik
{
    /// <summary>
    /// The command line: the display manager named first, null when none is named.
    /// </summary>
    public class Arguments
    {
        public static Arguments Instance { get; } = new Arguments();

        public string DisplayManager { get; set; }
    }
}
