// The start: plays Unity's part. It loads scene 0, then runs each command read from standard input.
string line;
Host.Begin();
while ((line = System.Console.ReadLine()) != null)
	Host.Run(line);
