using System;

/// <summary>
/// Plays the game from typed events, e.g. `wait tap wall wall diamond spike tap wall`, printing a
/// status line after each frame.
/// </summary>
public static class Program {

		public static void Main (string[] args) {
				Escena escena = new Escena();
				Console.WriteLine(escena.Estado("start"));
				foreach (string palabra in args) {
						if (escena.Paso(palabra)) {
								Console.WriteLine(escena.Estado(palabra));
						} else {
								Console.WriteLine("'" + palabra + "' skipped; " + Escena.Eventos);
						}
				}
		}
}
