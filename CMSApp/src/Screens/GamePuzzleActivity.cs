using Android.App;

namespace CMSApp
{
	/// <summary>
	/// The puzzle game: the section's address, else the puzzle next to the memory game.
	/// </summary>
	[Activity (Label = "GamePuzzleActivity")]
	public class GamePuzzleActivity : GameWebActivity
	{
		public override string GetGameUrl ()
		{
			string url = GetInitialURL ();
			return string.IsNullOrEmpty (url) ? "http://www.games-host.example/app/games/Puzzle/" : url;
		}
	}
}
