/*
 * Stand-in for the AndroidStatusBar script: keeps the state it is given; there is no status bar.
 */
public class AndroidStatusBar
{
	public enum States { Unknown, Visible, VisibleOverContent, TranslucentOverContent, Hidden }
	public static States statusBarState { get; set; }
	public static bool dimmed { get; set; }
}
