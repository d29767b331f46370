/*
 * Holds the English comic script as one static string, laid out like the German text in ComixDeu.
 * It has CRLF-separated lines, numbered chapter headings 1 to 11 with their dialogue, a closing
 * Prologue line, and a CRLF pair at both ends. It is only data, with no method that parses it.
 */
using UnityEngine;

/// <summary>
/// Each chapter has as many lines here as in ComixDeu. For example, chapter 10 has 11 lines in both
/// and chapter 11 has 10, so the nth line of a chapter sits in the same position in either text.
/// </summary>
public static class ComixEng {
	/// <summary>
	/// Headings are not written in one exact form. "7.Trolleys " and "9.Hangar I" have no space
	/// after the number, and some headings end with a space. Unlike the German text, this one uses
	/// typographic apostrophes and ellipsis characters, which are outside ASCII. As in ComixDeu,
	/// the + pieces break mid-word, and only the CRLF escapes mark lines, including pairs cut
	/// between two pieces.
	/// </summary>
	public static string comixEng = "\r\n1. Laboratory\r\nI am surrounded.\r\nCrawling from all around.\r\nOnly thing left is " +
		"to put up with it.\r\nThey will eat mealive.\r\nSwallow my soul.\r\nNo.\r\nWhy is th" +
		"at so soon?\r\nI want to scream, butcan’t.\r\nThe only thing I hear is tearing" +
		" flesh frommy body.\r\nIs it the end?\r\nAwful dream.\r\nWhat is this place?\r\nAn" +
		"d what the fuck am I doing here?\r\nI don’t like this situation…\r\nI was used f" +
		"or sure…\r\n!!!\r\nObviously my dream came true..\r\nI’ll better take it with me.\r" +
		"\nIt seems to me that it was a mistake of all my life not to obey..\r\nShit! To sh" +
		"oot the poor prisoners was all needed…\r\nand I wouldn’t  have gotten into trouble" +
		"!\r\n2. Generators\r\nHorrible place.\r\nIt was heard a lot of this place in our de" +
		"tachment.\r\nI’ve even thought it was someone’s fiction.\r\nAs it turned out it’s no" +
		"t.\r\nEnemies of the nation are sent here and amorally tortured.\r\nApparently, s" +
		"omething has got wrong.\r\nIt is hard to imagine what I can see further.\r\n3. Mine" +
		"\r\nWhat is the smoke?\r\nAnd..ohhh...terrible smell…\r\nDead bodies and zombies are" +
		" everywhere..\r\nNo one can even tell the way…\r\noho!!\r\nHolly shit!\r\nPoor guys.. " +
		"There is no difference for our government whether you are a man or zombie. If y" +
		"ou cause problems, you will be killed and burnt..\r\nToxic.\r\nBetter not to stay " +
		"here for long\r\nand try to find a way out.\r\n4. Krio- сamera \r\nBastard.\r\nUgh.." +
		"\r\nall right.. just be careful  and you get out of here.\r\nOHO!\r\nI’m lucky that" +
		" they are on the other side of prison..\r\n!!?\r\nHow do you read me?\r\nCan anyon" +
		"e hear me? \r\nHello! Yes! Yes! Finally! Are you there? Over!\r\nHello?\r\nI can he" +
		"ar you, who are you?\r\nI am locked in the room number 143, not far from the pris" +
		"on cells.Help me! Help! Please! Pip! Pip! Pip!\r\nAll right, don’t worry, I’ll try" +
		" to find you!\r\n5. Plate (disc)\r\nThe cell must be somewhere over there..\r\nHere" +
		" it is.\r\nFinally.\r\nI thought, you won’t come.\r\nI am infected as well as you" +
		" are and everyone who is inside this bunker.\r\nInfected? What are you talking abo" +
		"ut? \r\nI happens because of the fucking scientist! He was in charge of the projec" +
		"t concerning the creation of the super soldiers.\r\nThe result, I believe you saw" +
		". The special gas isgave out throughout the building.\r\nIt is the only way out of" +
		" the situation.\r\nI am happy that I could talk to alive human being before the d" +
		"eath.\r\nThank you.\r\nI have to leave now… They wait for me… I hear them..\r\nWho are" +
		" they?\r\nPoor fellow.\r\nCould it be the truth?\r\nWhat if I’m destined to follow his" +
		" fate?\r\nShit!\r\n6. Atomic bomb\r\nFuck it.\r\nAgain this dream..\r\nbut this dream do" +
		"esn’t differmuch from the given reality.\r\nCome on!\r\nLet go of your thoughts an" +
		"d get up !\r\nYou have to go.\r\nMove ahead.\r\nOtherwise,  the dream can become real" +
		"ity\r\n7.Trolleys \r\nUrrr!!\r\nArrr!!\r\nFuck!!\r\nWhen will it stop?\r\nUrrr!!\r\nWhew..." +
		"\r\nPerhapsI’ll look about and have some rest.\r\n8. Trains\r\nGrrr..\r\nWhat the fuc" +
		"k is that?\r\nRrrrr…\r\nSilence…\r\nSilence…\r\nSilence…\r\nGet out of here\r\nas soon as" +
		" possible.\r\n9.Hangar I\r\n10. Hangar II\r\nBodies...\r\nDead and alive at the same ti" +
		"me.\r\nI feel worse and worse with every hour.\r\nHey you!\r\n?\r\nYES! YES! YOU! L" +
		"ISTEN TO ME!\r\nI CAN HELP YOU!\r\nI HAVE THE CURE!\r\nRIGHT NOW, GO TO THE RIGHT S" +
		"IDE PASSAGEWAY!\r\nHURRY UP!\r\nTHERE WILL BE AN ELEVATOR BEHIND THEHANGARS, GO UP IN" +
		" IT TO MY PLACE.\r\n11. The end\r\nThe moment of truth.\r\nHey! Bro! I came!\r\nNo.\r" +
		"\nGruuur!\r\nGrrrr...\r\nMother Fucker!\r\nThere is no cure! Ha ha ha!\r\nTheend!\r\nF" +
		"rom the very beginning I was destined to die!\r\nAll thistime I tried to survive" +
		" in order to die.\r\nPrologue\r\n";
}
