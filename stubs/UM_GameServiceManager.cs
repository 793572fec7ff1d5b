// Stands in for the UM_GameServiceManager game service (sign-in and leaderboards): keeps each
// board's best submitted score and prints the board when shown.
using System;
using System.Collections.Generic;

public class UM_GameServiceManager {
	public static readonly UM_GameServiceManager instance = new UM_GameServiceManager();
	readonly Dictionary<string, int> boards = new Dictionary<string, int>();

	public void Connect() => Say("connected");

	public void SubmitScore(string board, int score) {
		boards[board] = Math.Max(score, boards.GetValueOrDefault(board));
		Say("score " + score + " submitted to " + board);
	}

	public void ShowLeaderBoardUI(string board) => Say("board " + board + ": best " + boards.GetValueOrDefault(board));

	static void Say(string what) => Console.WriteLine("game service: " + what);
}
