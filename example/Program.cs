// The example's command loop: `dotnet run --project example -- SCENE` builds SCENE (Opening when
// none is given) and plays it from commands on standard input, one a line:
//   tap NAME, wait SECONDS, pause, resume, quit
// After each command it prints what the screen shows. Debug logs go to standard error.
using System;
using System.Globalization;

public static class Program {

	public static int Main(string[] args) {
		string scene = args.Length > 0 ? args[0] : "Opening";
		if (Array.IndexOf(SceneBuilder.scenes, scene) < 0) {
			Console.WriteLine("unknown scene " + scene + "; one of " + string.Join(", ", SceneBuilder.scenes));
			return 1;
		}
		Player player = new Player(scene);
		Console.WriteLine(player.Screen());
		string line;
		while (player.requested == null && (line = Console.ReadLine()) != null) {
			string[] cmd = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (cmd.Length == 0) {
				continue;
			}
			if (Console.IsInputRedirected) {
				Console.WriteLine("> " + line.Trim());
			}
			float seconds;
			switch (cmd[0]) {
			case "tap" when cmd.Length == 2:
				if (!player.Tap(cmd[1])) {
					Console.WriteLine("nothing named " + cmd[1] + " to tap on screen");
					continue;
				}
				break;
			case "wait" when cmd.Length == 2 && float.TryParse(cmd[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds):
				player.Wait(seconds);
				break;
			case "pause":
				player.Pause();
				break;
			case "resume":
				player.Resume();
				break;
			case "quit":
				return 0;
			default:
				Console.WriteLine("commands: tap NAME, wait SECONDS, pause, resume, quit");
				continue;
			}
			Console.WriteLine(player.Screen());
		}
		return 0;
	}
}
