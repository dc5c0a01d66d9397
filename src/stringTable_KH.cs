/*
 * A second key-to-text table with exactly the same keys as stringTable_EN, so a key valid in one
 * is valid in the other. A key added to only one table makes lookups of that key in the other
 * throw. getTranslated refills a new static Hashtable on every call and returns the entry for the
 * requested key.
 */
using UnityEngine;
using System.Collections;

public class stringTable_KH : MonoBehaviour {
    
    static Hashtable hashtable_KH;
    /// <summary>
    /// Same lookup as the English table: the whole table is rebuilt before each lookup.
    /// </summary>
    public static string getTranslated ( string _phrase   ){
        hashtable_KH = new Hashtable();
		
		hashtable_KH["LANG_GAME_NAME"] = "Bs; nig kaMCeNþIr";
		hashtable_KH["LANG_SINGLE_PLAYER"] = "elg 1 nak;";
		hashtable_KH["LANG_TWO_PLAYER"] = "elg 2 nak;";
		hashtable_KH["LANG_RATE_US"] = "pþl;páayeGayehÁmeyIg´ ebIcUlcitþ>>";

		hashtable_KH["LANG_OPTIONS"] = "kMnt;epSg²";
		hashtable_KH["LANG_SOUND"] = "sMelg";
		hashtable_KH["LANG_VISUAL_EFFECT"] = "rUbPaBepSg²";
		hashtable_KH["LANG_MOVEMENT"] = "clna";
		hashtable_KH["LANG_AUTOMATIC"] = "sV½yRbvtþi";
		hashtable_KH["LANG_MANUAL"] = "Fmµta";
		hashtable_KH["LANG_BACKGROUND"] = "rUbxageRkay";
		hashtable_KH["LANG_DONE"] = "rYcral;";

		hashtable_KH["LANG_HELP"] = "CMnYy";
		hashtable_KH["LANG_BRIEF_1"] = "enHCaehÁmRbePTelgelIRkdas. \n" +
							"\\lUvenHGñkGacelgvaCamYy mitþirbs;GñkrW mñak;Ég.";
		hashtable_KH["LANG_BRIEF_2"] = "cucelIRKab;LukLak enAeBldl;evnGñk. \n" + 
							"edIrtamcMnYnRKab; rhUtdl;kaMTI 100 GñknwgQñH.";
		hashtable_KH["LANG_MECHANICS"] = "vtßúenAkñúgehÁm";
		hashtable_KH["LANG_SNAKE_BLOCK"] = "stVBs;";
		hashtable_KH["LANG_SNAKE_DESC"] = "Bs; nwgelbGñk eGayGñkFøak;cUlkñúgknÞúyva.";
		hashtable_KH["LANG_LADDER"] = "CeNþIr";
		hashtable_KH["LANG_LADDER_DESC"] = "CeNþIrCYyGñkeLIgeTAelIelOn.";
		hashtable_KH["LANG_STAR"] = "páay";
		hashtable_KH["LANG_STAR_DESC"] = "GaRs½yelIsMNagrbs;Gñk/ \n" + 
								"GñkGacrMkil BI 1 eTA 6 CMhan mux rW eRkay.";
		hashtable_KH["LANG_FINAL_BOSS"] = "NahÁasÞIDIyU";
		
		hashtable_KH["LANG_START_BY_ROLL"] = "cab;epþImeday TMlak;RKab;LúkLak;";
		hashtable_KH["LANG_AWESOME"] = "GñkQñHehIy¡";
		hashtable_KH["LANG_ROLL_WAIT"] = "RKab;LúkLak;kMBugvil>>>";
		// _OPEN and _CLOSE entries keep their leading or trailing spaces, since they are joined
		// directly to a value.
		hashtable_KH["LANG_OOPS_OPEN"] = "GUy / ";
		hashtable_KH["LANG_BIG_CLOSE"] = " FMNas;¡";
		hashtable_KH["LANG_WOW_OPEN"] = "GUr/ Gñk)anl¥Nas; ";
		hashtable_KH["LANG_WOW_CLOSE"] = " ";
		hashtable_KH["LANG_YOUGOT_OPEN"] = "Gñk)an ";
		hashtable_KH["LANG_YOUGOT_CLOSE"] = " ";
		hashtable_KH["LANG_AI_ROLL_WAIT"] = "m:asuInCaGñkTMlak;>>>";
		hashtable_KH["LANG_AI_GOT_OPEN"] = "m:asuIn)an ";
		hashtable_KH["LANG_ROLL_AGAIN_CLOSE"] = " TMlak;mþgeTot>";
		hashtable_KH["LANG_SEC_PLAYER_GOT_N_OPEN"] = "l¥Nas;GñkelgTI2 )an ";
		hashtable_KH["LANG_SEC_PLAYER_GOT_OPEN"] = "GñelgTI2 )an ";
		hashtable_KH["LANG_AI_ROLL_AGAIN"] = "m:asuInTMlak;mþgeTot.";
		hashtable_KH["LANG_SEC_PLAYER_TURN"] = "evnGñkelgTI2. sUmcucTMlak;RKab;LúkLak;¡";
		hashtable_KH["LANG_YOU_ROLL_AGAIN"] = "GñkGacTMlak;mþgeTot";
		hashtable_KH["LANG_WHAT_HAPPEN"] = "etImanGVIekIteLIgnwg¡¡¡";
		hashtable_KH["LANG_MOVE_OPEN"] = "eTAmux ";
		hashtable_KH["LANG_BLOCK_FORW_CLOSE"] = " bitxagmux.";
		hashtable_KH["LANG_BLOCK_BACK_CLOSE"] = " bitxageRkay";
		hashtable_KH["LANG_HIT_JACKPOT"] = "eLIgkaMCeNþIr";
		hashtable_KH["LANG_SNAKE_BITE"] = "Bs'xaMehIy";
		hashtable_KH["LANG_FIRST_PLAYER_TRUN"] = "evnGñkelgTI1. sUmcucTMlak;RKab;LúkLak;¡";
		hashtable_KH["LANG_AI_TURN"] = "evnm:asuITMlak;>>>";
		
		hashtable_KH["LANG_GAME_FINISHED"] = "El,g)anbBa©b;";
		hashtable_KH["LANG_FIRST_PLAYER_WON"] = "GñkelgTI1 QñH¡¡";
		hashtable_KH["LANG_BETTER_LUCK"] = "sMNagl¥elIkeRkay";
		hashtable_KH["LANG_SEC_PLAYER_WON"] = "GñkelgTI2 QñH¡¡";

		hashtable_KH["LANG_LANGUAGE"] = "Pasa";
		

		// Maps the empty key to an empty result, matching the English table.
		hashtable_KH[string.Empty] = string.Empty;
		
		// Keys are matched exactly, case included. A missing key gives null from the Hashtable, so
		// ToString throws.
		string output = hashtable_KH[_phrase].ToString();
		return output;
	}
}
