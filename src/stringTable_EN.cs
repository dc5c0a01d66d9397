/*
 * Maps English text keys to display strings. getTranslated builds a fresh Hashtable holding every
 * key on each call, then looks up the requested key and returns its text. Keys ending in _OPEN and
 * _CLOSE hold the text placed before and after an inserted value when a message is assembled.
 */
using UnityEngine;
using System.Collections;

public class stringTable_EN : MonoBehaviour {
    static Hashtable hashtable_EN;
    /// <summary>
    /// Static, so callers need no instance. Because the table is rebuilt on each call, it holds
    /// only the entries added here.
    /// </summary>
    public static string getTranslated ( string _phrase  ){
        hashtable_EN = new Hashtable();

		hashtable_EN["LANG_GAME_NAME"] = "Snakes and Ladders in Aquarium";
		hashtable_EN["LANG_SINGLE_PLAYER"] = "1 player";
		hashtable_EN["LANG_TWO_PLAYER"] = "2 player";
		hashtable_EN["LANG_RATE_US"] = "Please rate us, if you liked the game..";

		hashtable_EN["LANG_OPTIONS"] = "Options";
		hashtable_EN["LANG_SOUND"] = "Sound";
		hashtable_EN["LANG_VISUAL_EFFECT"] = "Visual Effects";
		hashtable_EN["LANG_MOVEMENT"] = "Movement";
		hashtable_EN["LANG_AUTOMATIC"] = "Automatic";
		hashtable_EN["LANG_MANUAL"] = "Manual";
		hashtable_EN["LANG_BACKGROUND"] = "Background";
		hashtable_EN["LANG_DONE"] = "Done";

		hashtable_EN["LANG_HELP"] = "Help";
		// The \n breaks inside the text are kept as written, so these entries show on several
		// lines.
		hashtable_EN["LANG_BRIEF_1"] = "This is the good old Snakes & Ladders game in \n" +
							"the aquarium. You can play this game in single \n" +
							"mode (with A.I) or with a friend \n" +
							"(in 2 players mode).";
		hashtable_EN["LANG_BRIEF_2"] = "You roll the dice in each turn & advance in the \n" +
							"game by the numbers you get. The player who \n" +
							"reach to the block #100 faster, is the winner.";
		hashtable_EN["LANG_MECHANICS"] = "Game mechanics";
		hashtable_EN["LANG_SNAKE_BLOCK"] = "Snake blocks";
		hashtable_EN["LANG_SNAKE_DESC"] = "Snake will bites you and takes you \n" +
								"to his tail";
		hashtable_EN["LANG_LADDER"] = "Ladder";
		hashtable_EN["LANG_LADDER_DESC"] = "Ladder will move you up";
		hashtable_EN["LANG_STAR"] = "Star";
		hashtable_EN["LANG_STAR_DESC"] = "Based on your fortune, you move \n" +
								"between 1 to 6 block forward or backward.";
		hashtable_EN["LANG_FINAL_BOSS"] = "Selsato game studio";
		
		hashtable_EN["LANG_START_BY_ROLL"] = "Start by rolling the dice";
		hashtable_EN["LANG_AWESOME"] = "That was awesome!";
		hashtable_EN["LANG_ROLL_WAIT"] = "Dice is rolling. Please wait...";
		// Joined around a number, "Oops, " and " is too BIG!" give "Oops, 7 is too BIG!".
		hashtable_EN["LANG_OOPS_OPEN"] = "Oops, ";
		hashtable_EN["LANG_BIG_CLOSE"] = " is too BIG!";
		hashtable_EN["LANG_WOW_OPEN"] = "Wow, you've got a nice ";
		hashtable_EN["LANG_WOW_CLOSE"] = " ";
		hashtable_EN["LANG_YOUGOT_OPEN"] = "You got ";
		hashtable_EN["LANG_YOUGOT_CLOSE"] = " ";
		hashtable_EN["LANG_AI_ROLL_WAIT"] = "AI is rolling the dice. Please wait...";
		hashtable_EN["LANG_AI_GOT_OPEN"] = "AI got ";
		hashtable_EN["LANG_ROLL_AGAIN_CLOSE"] = " and will roll again.";
		hashtable_EN["LANG_SEC_PLAYER_GOT_N_OPEN"] = "Second player got a nice ";
		hashtable_EN["LANG_SEC_PLAYER_GOT_OPEN"] = "Second player got ";
		hashtable_EN["LANG_AI_ROLL_AGAIN"] = "AI should roll again.";
		hashtable_EN["LANG_SEC_PLAYER_TURN"] = "Second player's turn. please roll the dice.";
		hashtable_EN["LANG_YOU_ROLL_AGAIN"] = "You can roll again.";
		hashtable_EN["LANG_WHAT_HAPPEN"] = "What's Happening??";
		hashtable_EN["LANG_MOVE_OPEN"] = "Move ";
		hashtable_EN["LANG_BLOCK_FORW_CLOSE"] = " block forward.";
		hashtable_EN["LANG_BLOCK_BACK_CLOSE"] = " block backward.";
		hashtable_EN["LANG_HIT_JACKPOT"] = "Hitting the jackpot!";
		hashtable_EN["LANG_SNAKE_BITE"] = "Snake's Bite!";
		hashtable_EN["LANG_FIRST_PLAYER_TRUN"] = "First player's turn. Please roll the dice.";
		hashtable_EN["LANG_AI_TURN"] = "AI's turn. please wait...";
		
		hashtable_EN["LANG_GAME_FINISHED"] = "Game is Finished";
		hashtable_EN["LANG_FIRST_PLAYER_WON"] = "First player won";
		hashtable_EN["LANG_BETTER_LUCK"] = "Better luck next time";
		hashtable_EN["LANG_SEC_PLAYER_WON"] = "Second player won";
		
		hashtable_EN["LANG_LANGUAGE"] = "Language";
		
		// An empty key returns an empty string instead of failing.
		hashtable_EN[string.Empty] = string.Empty;
		
		// For a key not in the table, the indexer returns null and ToString throws
		// NullReferenceException. A null key makes the Hashtable throw ArgumentNullException.
		string output = hashtable_EN[_phrase].ToString();
		return output;
	}
}
