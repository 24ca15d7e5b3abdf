// Plays the game from commands on standard input, one a line, until the input ends or the game quits.
var host = new Host ();
host.Load ("MainMenu");
string line;
while (!host.Quit && (line = System.Console.ReadLine ()) != null)
	host.Run (line);
