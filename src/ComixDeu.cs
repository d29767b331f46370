/*
 * Holds the German comic script as one static string: chapter headings numbered 1 to 11, each
 * followed by its dialogue lines, then a closing Prolog line. Every heading and dialogue line is
 * separated from the next by a CRLF pair, and the text also begins and ends with one. As a result,
 * splitting on CRLF gives an empty first and last entry around the real lines. Nothing here splits
 * or indexes the text, so any chapter or line structure exists only in the string itself.
 */
using UnityEngine;

/// <summary>
/// Static, with one field and no methods. Its English counterpart, ComixEng, has the same chapter
/// numbering and the same number of lines in every chapter, checked chapter by chapter. For
/// example, there are 21 lines under chapter 1, 13 under chapter 4, 17 under chapter 5 and none
/// under chapter 9, so a line's position within a chapter matches in both texts.
/// </summary>
public static class ComixDeu {
	/// <summary>
	/// The + operators only spread one text over several source lines, and they often cut mid-word,
	/// as in "geges" + "sen". Line breaks in the text therefore come from the CRLF escapes alone. A
	/// pair can even be cut, where one piece ends with the CR escape and the next begins with LF,
	/// and these still join into a single break. Each doubled backslash escape puts one backslash
	/// character into the text. The field is public and not readonly, so any code can replace the
	/// whole text at run time.
	/// </summary>
	public static string comixDeu = "\r\n1. Laboratorium\r\nIch wurde von Ihnen umgeringen.\r\nMan kricht von allen Seiten." +
		"\r\nEs bleibt sich nur unterwerfen.\r\nIch werde von Ihnen beilebendigem Leibe geges" +
		"sen werden.\r\nIch werde aufs neuegefressen werden.\r\nO nein!\r\nSo rasch?\r\nIch will" +
		" schreien, aber kann nicht.\r\nIch h[re nur, wie K[rperteile abgereissen werden" +
		".\r\nSolte das Ende sein?\r\nSchrecklicher Traum.\r\nWas f]r ein Ort ist es?\r\nWasz" +
		"um Henker mache ich hier?\r\nEs gef\\llt mir das Allesnicht...\r\nIch wurde offen" +
		"sichtlich benutzt.\r\n!!!\r\nAugenscheinlichwurde der Traum zur Wirklichkeit..\r\nM" +
		"eine, es ist besser das mitzunehmen.\r\nF]hle sich dem Befehl zu f]gen, wurde es" +
		" mein Fehler meines ganzen Lebens.\r\nDonnerwetter! Man sollte diese ungl]klichen" +
		" Gefengenenerschiessen...\r\nUnd ich wurde in diese Geschichte nichtgeraten!\r\n2." +
		" Generatoren\r\nGr]sliger Ort.\r\nEs ging darum Ger]chte.\r\nIch habesogar gedach" +
		"t, dass es eine Erdichtung ist.\r\nEs erwies sich,dass es v[llig fern keine Erdi" +
		"chtung ist.\r\nHierher bringt man die Feinde der Nation und man verwirklicht an" +
		" ihnen unmoralische Experimente.\r\nDanachzu urteilen, hier ist etwas nicht in Ord" +
		"nung...\r\nEs istnicht auszudenken, was ich weiter sehen kann. \r\n3. Schacht\r\nWas" +
		" f]r ein Rauch ist es?\r\nUnd... ohhh.. Gr]ssliger Geruch.\r\n]berall sind nur Leic" +
		"hen und Zombie..\r\nMan kann nicht bei jemandem ]ber den Weg fragen..\r\nNanu!!\r" +
		"\nArme.\r\nMensch oder Zombie, f]r unsere Regierung istes kein Unterschied. Wenn " +
		"du Probleme machst, so wirstdu erschossen oder verbrannt.\r\nToxisch..\r\nIch werd" +
		"e wohl hier nicht so lange bleiben\r\nUnd gehe weiter einen Ausgand finden. \r\n4" +
		". Krio - Zellen\r\nDrecksack.\r\nUgh..\r\nnichts.. Sei aufmerksam und du findest e" +
		"inen Ausgang von hier aus.\r\nOho!\r\nEs ist gut, dasssie an jener Seite des Gitt" +
		"ers sind.\r\n!!?\r\nAnnahme?\r\nAnnahme!H[rt jemand mich?\r\nHallo!Ja! Ja! Enndlich! " +
		"Bist du hier? Annahme!\r\nHallo?\r\nIch h[re dich, wer bist du?\r\nIch bin im Zimme" +
		"r Nummer143 eingeschlossen worden, nicht weit von den Gef\\ngniszimmern. Hilf mir" +
		"! Hilf! Bitte sehr!\r\nGut, mach keine Sorge, ich gebe mich M]he, um dich zufinde" +
		"n!\r\n5. Teller\r\nIrgendwo muss ein Zimmer sein...\r\nHier ist es.\r\nNa, endlich!" +
		"\r\nIch habe schon gemeint, ich warte auf dich nicht.\r\nIch bininfiziert worden" +
		", und alle auch, ich und du, wie alle, diesich in diesem Bunker befinden.\r\nInfi" +
		"ziert? Vofon ist die Rede?\r\nDieser Arsch-Gelehrte! Er hat sich mit diesem Projek" +
		"t besch\\ftigt, um Suppersoldaten zu schaffen.\r\nUnd wurde letzes Endes heraus. Du" +
		" hast gesehen. Das ist Spezialgas, dassich durch den ganzen Komplex verbreitete." +
		"\r\nEs ist ein einyiger Ausgang aus der Situation.\r\nIch bin froh, vor dem Tode m" +
		"it demlebendigen Menschen zu sprechen.\r\nDanke.\r\nIch muss schonweg... Man erwar" +
		"tet mich.. Ich h[re sie.\r\nWer sind sie?\r\nEinverr]cker Armer.\r\nSollte das wirkl" +
		"ich wahr sein?\r\nIch binwohl verurteilt, sein Schicksal zu teilen?\r\nDonnerwette" +
		"r! \r\n6. Atombombe\r\nFotze..\r\nWieder dieser Traum..\r\nAber dieser Traum unterscheid" +
		"et sich nicht viel von der Wirklichkeit, wo ich mich befinde.\r\nSo komm doch end" +
		"lich!\r\nSchlage dich alles ausdem Kopfe und erhebe dich..\r\nMan muss gehen.\r\nIn Be" +
		"wegungvorw\\rts zu sein.\r\nAnders kann sich der Traum verwirklichen.\r\n7. Kleine Wage" +
		"n\r\nUrrr!!\r\nArrr!!\r\nArsch!\r\nWie lange kann es sein?\r\nUrrr!!\r\nWhew...\r\nIch fin" +
		"de mich wohl zu recht und erhole mich ein wenig.\r\n8. Z]ge\r\nGrrr..\r\nVerdammte" +
		" Scheisse?\r\nRrrrr..\r\nRuhe...\r\nRuhe...\r\nRuhe...\r\nFort von hier\r\naus und sch" +
		"neller.\r\n9. Hangar I\r\n10. Hangar II\r\nLeichen..\r\nTote und lebendige Menschen" +
		" zu gleicher Zeit..\r\nJede Stunde wird es mir immer schlimmer und schlimmer!\r" +
		"\nDu!\r\n?\r\nJa! Ja! Du! H[R ZU!\r\nICH KANN DIR HELFEN!\r\nICH HABEEINE ARZNEI!\r\nGE" +
		"HE JETZT ZUM ERSTEN GANG!\r\nBEEILEDICH!\r\nHINTER DEN HANGARN GIBT ES EINEN FUHRS" +
		"TUHL, DAMIT STEIGST DU HIN AUF.\r\n11. Ende\r\nMoment der Wirklichkeit.\r\nHey! Bru" +
		"der! Ich bin da!\r\nO nein!\r\nGruuur!\r\nGrrrr...\r\nVerdammte Scheisse!\r\nKeine Ar" +
		"znei! Ha ha ha!\r\nEnde!\r\nIch war vom Anfang an verurteilt!\r\nUnd die ganze Zeitb" +
		"lieb ich am Leben, um nicht zu sterben.\r\nProlog\r\n";
}
