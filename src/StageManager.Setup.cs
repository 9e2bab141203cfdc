/*
 * Sets up a StageManager once, when Unity wakes the component, with every table and every line of
 * dialogue that depends on the chosen stage. Awake first makes this object the shared Instance. It
 * then picks survival odds tables for enemies, items and weapons from
 * GameManager.Instance.unlockStages. For a stage value of 1 to 4 it builds the intro, boss-start
 * and boss-end conversations plus four one-line hints, and replaces their English text when the
 * device language is Spanish, Japanese or Hungarian. It also stores three per-bar odds tables for
 * enemies, items and weapons, and three entries each of specialSpawnInBarNumber and
 * rocketBarMaxPointsNumber. It ends by fetching the AudioSource and calling GetWaypoints, so both
 * run after all of that state is set.
 */
using System;
using UnityEngine;
public partial class StageManager : MonoBehaviour
{
	/// <summary>
	/// Unity calls Awake once per component instance when the object loads, before that object's
	/// Start. The work runs in a fixed order: survival tables first, then the block for the current
	/// stage, then the audio and waypoint setup. Only the `stage` field chooses which block runs,
	/// and this method only reads it, so `stage` must already hold its value when Awake begins.
	/// Values other than 1 to 4 leave the dialogue arrays, per-bar tables, spawn numbers and point
	/// caps exactly as they were before the call.
	/// </summary>
	public virtual void Awake()
	{
		// This comes first because the per-bar tables below are written through `Instance.` rather
		// than through the bare field. Since Instance now points at this object, both forms reach
		// the same fields. If another StageManager runs Awake later, it replaces this reference,
		// because the last assignment wins.
		Instance = this;
		// These nine locals are scratch holders for one stage's tables, three each for enemies,
		// items and weapons. They stay null unless a stage block sets them. Every read of a local
		// happens inside the same block, after its assignment, so a stage outside 1 to 4 never
		// reads them.
		UnityScript.Lang.Array enemiesBar0 = null;
		UnityScript.Lang.Array enemiesBar1 = null;
		UnityScript.Lang.Array enemiesBar2 = null;
		UnityScript.Lang.Array itemsBar0 = null;
		UnityScript.Lang.Array itemsBar1 = null;
		UnityScript.Lang.Array itemsBar2 = null;
		UnityScript.Lang.Array weaponsBar0 = null;
		UnityScript.Lang.Array weaponsBar1 = null;
		UnityScript.Lang.Array weaponsBar2 = null;
		// These defaults apply whatever unlockStages holds; the branches below can only replace
		// them. Each literal mixes float and int values, so C# gives it the best common type,
		// float, and the int zeros become 0f. The enemy table has ten entries and four of them are
		// above zero: 16.66 + 22.22 + 33.33 + 27.77 = 99.98. It matches stage 1's enemiesBar2
		// entry for entry.
		enemiesFrecuenciesSurvival = (UnityScript.Lang.Array)new[] { 16.66f, 22.22f, 33.33f, 0, 0, 0, 0, 27.77f, 0, 0 };
		// Every items table in this method has sixteen entries. Position 14 holds 0 in each of
		// them, both here and in all the per-bar items tables, so no table set up here ever gives
		// that position a value above zero. In this default, position 0 holds 41.67, which is
		// almost exactly twice position 1 at 20.83.
		itemsFrecuenciesSurvival = (UnityScript.Lang.Array)new[] { 41.67f, 20.83f, 8.33f, 2.08f, 1.67f, 1.25f, 0.83f, 0.42f, 4.17f, 4.17f, 2.08f, 1.04f, 4.17f, 2.08f, 0, 1.04f };
		// Every weapons table in this method has eighteen entries and begins with 0f at position
		// 0. In this default, six positions (1, 2, 3, 5, 10 and 14) each hold 16.67, so the six
		// sum to 100.02. All other positions are zero.
		weaponsFrecuenciesSurvival = (UnityScript.Lang.Array)new[] { 0f, 16.67f, 16.67f, 16.67f, 0f, 16.67f, 0f, 0f, 0f, 0f, 16.67f, 0f, 0f, 0f, 16.67f, 0f, 0f, 0f };
		// Each `if` below reads GameManager.Instance afresh, so that reference must be non-null
		// when this Awake runs, or the property access throws a NullReferenceException. The object
		// that sets it therefore has to finish its own setup first. The four checks are separate
		// `if` statements on a single value, so at most one of them matches. Any value other than
		// 2, 3 or 4 keeps the stage-1 tables, because the defaults above and the branch for 1 hold
		// the same numbers.
		if (GameManager.Instance.unlockStages == 1)
		{
			// This branch assigns the very same numbers as the defaults, so an unlockStages of 1
			// produces the same result as a value that no branch matches, such as 0 or 5.
			enemiesFrecuenciesSurvival = (UnityScript.Lang.Array)new[] { 16.66f, 22.22f, 33.33f, 0, 0, 0, 0, 27.77f, 0, 0 };
			itemsFrecuenciesSurvival = (UnityScript.Lang.Array)new[] { 41.67f, 20.83f, 8.33f, 2.08f, 1.67f, 1.25f, 0.83f, 0.42f, 4.17f, 4.17f, 2.08f, 1.04f, 4.17f, 2.08f, 0, 1.04f };
			weaponsFrecuenciesSurvival = (UnityScript.Lang.Array)new[] { 0f, 16.67f, 16.67f, 16.67f, 0f, 16.67f, 0f, 0f, 0f, 0f, 16.67f, 0f, 0f, 0f, 16.67f, 0f, 0f, 0f };
		}
		if (GameManager.Instance.unlockStages == 2)
		{
			// From this level on, the enemy table spreads its values over more positions. Seven
			// positions are above zero, and positions 5, 6 and 9 stay at 0. The ten entries add up
			// to 100.01, and the table is entry for entry the same as stage 2's enemiesBar2.
			enemiesFrecuenciesSurvival = (UnityScript.Lang.Array)new[] { 2.94f, 5.88f, 17.65f, 23.53f, 14.71f, 0f, 0f, 17.65f, 17.65f, 0f };
			// Position 0 falls from 41.67 at the first level to 2.92 here. Positions 1 and 2 each
			// rise to 23.39.
			itemsFrecuenciesSurvival = (UnityScript.Lang.Array)new[] { 2.92f, 23.39f, 23.39f, 14.62f, 2.92f, 2.92f, 2.92f, 0.58f, 2.92f, 5.85f, 2.92f, 2.92f, 2.92f, 2.92f, 0, 2.92f };
			// Seven positions (2, 3, 5, 6, 11, 14 and 16) each hold 14.29, which gives 100.03.
			// Positions 1 and 10, which were above zero at the first level, are 0 here.
			weaponsFrecuenciesSurvival = (UnityScript.Lang.Array)new[] { 0f, 0f, 14.29f, 14.29f, 0f, 14.29f, 14.29f, 0f, 0f, 0f, 0f, 14.29f, 0f, 0f, 14.29f, 0f, 14.29f, 0f };
		}
		if (GameManager.Instance.unlockStages == 3)
		{
			// This is entry for entry the same as stage 3's enemiesBar2. It is the first survival
			// table to give position 9 a value above zero (4.8). Positions 4, 5 and 8 carry the
			// most, at 17.07, 17.07 and 18.29.
			enemiesFrecuenciesSurvival = (UnityScript.Lang.Array)new[] { 2.44f, 2.44f, 2.44f, 7.32f, 17.07f, 17.07f, 14.63f, 13.41f, 18.29f, 4.8f };
			// Position 3 carries the most here, at 17.39. The leading positions 0 to 3 rise step
			// by step: 2.17, 13.04, 15.22, 17.39.
			itemsFrecuenciesSurvival = (UnityScript.Lang.Array)new[] { 2.17f, 13.04f, 15.22f, 17.39f, 8.7f, 6.52f, 4.35f, 2.17f, 2.17f, 4.35f, 4.35f, 4.35f, 4.35f, 2.17f, 0, 4.35f };
			// Eight positions (3, 6, 7, 11, 12, 14, 16 and 17) each hold 12.5, so the sum is
			// exactly 100. Position 17 is above zero here for the first time among the survival
			// weapon tables.
			weaponsFrecuenciesSurvival = (UnityScript.Lang.Array)new[] { 0f, 0f, 0f, 12.5f, 0f, 0f, 12.5f, 12.5f, 0f, 0f, 0f, 12.5f, 12.5f, 0f, 12.5f, 0f, 12.5f, 12.5f };
		}
		if (GameManager.Instance.unlockStages == 4)
		{
			// At the highest level all ten enemy positions hold the same 9.43, so no single
			// position outweighs another. Unlike the three lower levels, this table matches none
			// of the per-bar tables set below.
			enemiesFrecuenciesSurvival = (UnityScript.Lang.Array)new[] { 9.43f, 9.43f, 9.43f, 9.43f, 9.43f, 9.43f, 9.43f, 9.43f, 9.43f, 9.43f };
			// Position 4 carries the most here, at 14.04. Position 14 is still 0, as in every
			// items table.
			itemsFrecuenciesSurvival = (UnityScript.Lang.Array)new[] { 1.75f, 8.77f, 10.53f, 12.28f, 14.04f, 10.53f, 5.26f, 3.51f, 1.75f, 5.26f, 5.26f, 3.51f, 3.51f, 3.51f, 0, 5.2f };
			// This table uses just two non-zero values. Positions 1, 2, 5, 6 and 7 hold 3.57.
			// Positions 3, 4 and 8 to 17 hold 7.14, which is twice 3.57, so any one of those
			// positions weighs double one of the first group.
			weaponsFrecuenciesSurvival = (UnityScript.Lang.Array)new[] { 0f, 3.57f, 3.57f, 7.14f, 7.14f, 3.57f, 3.57f, 3.57f, 7.14f, 7.14f, 7.14f, 7.14f, 7.14f, 7.14f, 7.14f, 7.14f, 7.14f, 7.14f };
		}
		// The next four blocks check `stage` with separate `if` statements, so at most one of them
		// runs. Each block sets the same fields: three conversations, four hints, three per-bar
		// tables for each kind, and three entries each of specialSpawnInBarNumber and
		// rocketBarMaxPointsNumber. Only the sizes, the text and the numbers differ from block to
		// block.
		if (stage == 1)
		{
			// Nine lines, so the valid indexes run from 0 to 8. If you change the size, every
			// language block below must still write indexes that fit inside it; a write past index
			// 8 would throw IndexOutOfRangeException while Awake runs.
			dialogueIntro = new Dialogue[9];
			// Every slot gets a fresh Dialogue before any field is written. The writes below then
			// always reach a constructed object, and each slot owns its own instance rather than
			// sharing one.
			for (int i = 0; i < dialogueIntro.Length; i++)
			{
				dialogueIntro[i] = new Dialogue();
			}
			// The English text is written first as the base for every language. The translated
			// blocks that follow only overwrite `text` and repeat the same `character` values, so
			// the order of speakers does not depend on the device language.
			dialogueIntro[0].text = "Hey Katy!";
			dialogueIntro[0].character = Dialogue.Character.Duncan;
			dialogueIntro[1].text = "Oh! Hey Duncan! What are you doing here so early?";
			dialogueIntro[1].character = Dialogue.Character.Katy;
			dialogueIntro[2].text = "I'm here to see your dad, the mad scientist, the Professor. His paranoid obsession with aliens is hilarious!";
			dialogueIntro[2].character = Dialogue.Character.Duncan;
			dialogueIntro[3].text = "He is not paranoid! And it's not an obsession! My father is about to make a breakthrough, I'm sure of it! He's not crazy at all.";
			dialogueIntro[3].character = Dialogue.Character.Katy;
			dialogueIntro[4].text = "AHHHHHHHHH!!!";
			dialogueIntro[4].character = Dialogue.Character.Professor;
			dialogueIntro[5].text = "Kids! Watch out! The aliens are coming!";
			dialogueIntro[5].character = Dialogue.Character.Professor;
			dialogueIntro[6].text = "Good thing he wasn't paranoid and crazy.";
			dialogueIntro[6].character = Dialogue.Character.Duncan;
			dialogueIntro[7].text = "...";
			dialogueIntro[7].character = Dialogue.Character.Katy;
			dialogueIntro[8].text = "Contrary to what I thought, they don't seem to be very peaceful! They're armed to the teeth! Listen, keep them busy while I think up a plan! I'll help you from the airplane!";
			dialogueIntro[8].character = Dialogue.Character.Professor;
			// Application.systemLanguage reports the operating system's language. A Spanish device
			// has all nine English strings replaced here. Any language other than the three
			// checked keeps the English text written above.
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				dialogueIntro[0].text = "¡Hola Katy!";
				dialogueIntro[0].character = Dialogue.Character.Duncan;
				dialogueIntro[1].text = "¡Duncan!, que estas haciendo aquí tan temprano?";
				dialogueIntro[1].character = Dialogue.Character.Katy;
				dialogueIntro[2].text = "He venido a ver a tu padre, el profesor chiflado... me rio mucho con sus investigaciones paranoicas sobre extraterrestres!";
				dialogueIntro[2].character = Dialogue.Character.Duncan;
				dialogueIntro[3].text = "¡No son paranoicas!, mi padre está a punto de hacer un gran descubrimiento... ¡seguro! No está para nada chiflado...";
				dialogueIntro[3].character = Dialogue.Character.Katy;
				dialogueIntro[4].text = "AHHHHHHGG!!!";
				dialogueIntro[4].character = Dialogue.Character.Professor;
				dialogueIntro[5].text = "¡¡Chicos!! ¡Cuidado! ¡Se aproxima un escuadrón alienígena!";
				dialogueIntro[5].character = Dialogue.Character.Professor;
				dialogueIntro[6].text = "Menos mal que no era paranoide... y que no estaba chiflado.";
				dialogueIntro[6].character = Dialogue.Character.Duncan;
				dialogueIntro[7].text = "...";
				dialogueIntro[7].character = Dialogue.Character.Katy;
				dialogueIntro[8].text = "Al contrario de lo que pensaba, no parecen ser muy pacificos ya que vienen armados hasta los dientes. Escuchadme, mantenedlos entretenidos mientras yo ideo un plan. Os estaré ayudando desde el avión!";
				dialogueIntro[8].character = Dialogue.Character.Professor;
			}
			// This is a separate check on the same value, so it never runs after the Spanish block
			// has run; the three language checks are mutually exclusive. The Japanese block keeps
			// the same speaker at each index as the English set.
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				dialogueIntro[0].text = "やあ、カティ！";
				dialogueIntro[0].character = Dialogue.Character.Duncan;
				dialogueIntro[1].text = "ダンカン！ こんなに朝早く何をしているの？";
				dialogueIntro[1].character = Dialogue.Character.Katy;
				dialogueIntro[2].text = "君のお父さん、 いかれた先生に会いに来たのさ。 ほら、 いつもエイリアンについての 変な研究をしているからさ。";
				dialogueIntro[2].character = Dialogue.Character.Duncan;
				dialogueIntro[3].text = "変な研究じゃないわ！。 私のお父さんはすごい発見 をするかもしれないんだよ。 お父さんが変人なんて。。。";
				dialogueIntro[3].character = Dialogue.Character.Katy;
				dialogueIntro[4].text = "うわああああ！！";
				dialogueIntro[4].character = Dialogue.Character.Professor;
				dialogueIntro[5].text = "オイ！ 君たち気をつけろ！ エイリアンの軍団が近づいてくるぞ！";
				dialogueIntro[5].character = Dialogue.Character.Professor;
				dialogueIntro[6].text = "ほらね、 君のお父さんが変人だと皆思うよ。";
				dialogueIntro[6].character = Dialogue.Character.Duncan;
				dialogueIntro[7].text = "。。。";
				dialogueIntro[7].character = Dialogue.Character.Katy;
				dialogueIntro[8].text = "ワシはすっかり勘違いしてたわい。 沢山 武器を持ってる彼らは あ まり平和的ではないようじゃな。 良く聞け、 作戦を考えるから君た ちが彼らの囮になってくれ、 ワシは飛行機から君たちを援護する。";
				dialogueIntro[8].character = Dialogue.Character.Professor;
			}
			// This is the last of the three overrides. Like the others, it writes every index from
			// 0 to 8, so no English line is left mixed in with Hungarian ones.
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				dialogueIntro[0].text = "Szia Katy!";
				dialogueIntro[0].character = Dialogue.Character.Duncan;
				dialogueIntro[1].text = "Duncan! Mit keresel itt ilyen korán?";
				dialogueIntro[1].character = Dialogue.Character.Katy;
				dialogueIntro[2].text = "Édesapádhoz, az õrült professzorhoz jöttem. Rengeteget tudok nevetni a paranoiás nyomozásain a földönkívüliek után!";
				dialogueIntro[2].character = Dialogue.Character.Duncan;
				dialogueIntro[3].text = "Nem paranoiásak! Az édesapám nemsokára felfedez valamit, biztos vagyok benne! Egyáltalán nem õrült.";
				dialogueIntro[3].character = Dialogue.Character.Katy;
				dialogueIntro[4].text = "ÁÁÁÁÁÁÁÁÁÁ!!!";
				dialogueIntro[4].character = Dialogue.Character.Professor;
				dialogueIntro[5].text = "Kölykök! Vigyázzatok! Egy földönkívüli csapat közeledik.";
				dialogueIntro[5].character = Dialogue.Character.Professor;
				dialogueIntro[6].text = "Még jó, hogy nem paranoiás és nem õrült.";
				dialogueIntro[6].character = Dialogue.Character.Duncan;
				dialogueIntro[7].text = "...";
				dialogueIntro[7].character = Dialogue.Character.Katy;
				dialogueIntro[8].text = "Pont ellenkezõleg, nem tûnnek nagyon barátságosnak, mivel nyakig felfegyverkezve érkeztek! Figyelj, kösd le õket addig, amíg kifundálok valamit! A repülõgéprõl fogok segíteni neked!";
				dialogueIntro[8].character = Dialogue.Character.Professor;
			}
			// This conversation has five lines, indexes 0 to 4. Unlike the intro, its last two
			// indexes (3 and 4) both belong to the same speaker, so one speaker can hold several
			// lines in a row.
			dialogueBossStart = new Dialogue[5];
			for (int i = 0; i < dialogueBossStart.Length; i++)
			{
				dialogueBossStart[i] = new Dialogue();
			}
			// Same scheme as the intro: English first, then at most one translated set overwrites
			// all five indexes.
			dialogueBossStart[0].text = "Well done! The UFO is spewing smoke everywhere.";
			dialogueBossStart[0].character = Dialogue.Character.Duncan;
			dialogueBossStart[1].text = "Yeah, I think that should be enough to make them run away.";
			dialogueBossStart[1].character = Dialogue.Character.Katy;
			dialogueBossStart[2].text = "I'm sure they will never come back.";
			dialogueBossStart[2].character = Dialogue.Character.Duncan;
			dialogueBossStart[3].text = "Get out of the way! It's gonna crash!";
			dialogueBossStart[3].character = Dialogue.Character.Professor;
			dialogueBossStart[4].text = "There was a robot inside the UFO! Watch out, it looks angry.";
			dialogueBossStart[4].character = Dialogue.Character.Professor;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				dialogueBossStart[0].text = "Bien hecho! Va echando humo por todas partes!";
				dialogueBossStart[0].character = Dialogue.Character.Duncan;
				dialogueBossStart[1].text = "Si, creo que con eso es suficiente y se irá de aquí.";
				dialogueBossStart[1].character = Dialogue.Character.Katy;
				dialogueBossStart[2].text = "Seguro que huye y no vuelve más.";
				dialogueBossStart[2].character = Dialogue.Character.Duncan;
				dialogueBossStart[3].text = "Quitaos de ahi!!! Se va a estrellar!!";
				dialogueBossStart[3].character = Dialogue.Character.Professor;
				dialogueBossStart[4].text = "El OVNI tenía un robot dentro! Cuidado chicos parece cabreado.";
				dialogueBossStart[4].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				dialogueBossStart[0].text = "よっしゃー！、 煙がいっぱいでているぞ！";
				dialogueBossStart[0].character = Dialogue.Character.Duncan;
				dialogueBossStart[1].text = "そうね、 これで十分のようね、 これで去ってくれるわね。";
				dialogueBossStart[1].character = Dialogue.Character.Katy;
				dialogueBossStart[2].text = "もう二度と戻ってこないと思うよ。";
				dialogueBossStart[2].character = Dialogue.Character.Duncan;
				dialogueBossStart[3].text = "そこからどくのじゃ！、 衝突するぞ！！";
				dialogueBossStart[3].character = Dialogue.Character.Professor;
				dialogueBossStart[4].text = "UFOの中にロボットが いるようじゃな。 気をつけろ、 怒っているみたいじゃ。";
				dialogueBossStart[4].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				dialogueBossStart[0].text = "Szép munka! Az UFÓ már szinte a darabjaira esett.";
				dialogueBossStart[0].character = Dialogue.Character.Duncan;
				dialogueBossStart[1].text = "Ja, szerintem ebbõl megértette, hogy jobb, ha lelép innen.";
				dialogueBossStart[1].character = Dialogue.Character.Katy;
				dialogueBossStart[2].text = "Szerintem soha nem jön már vissza.";
				dialogueBossStart[2].character = Dialogue.Character.Duncan;
				dialogueBossStart[3].text = "Menjetek onnan! Le fog zuhanni!";
				dialogueBossStart[3].character = Dialogue.Character.Professor;
				dialogueBossStart[4].text = "Egy robot volt az UFÓ belsejében! Vigyázzatok, nagyon dühösnek tûnik.";
				dialogueBossStart[4].character = Dialogue.Character.Professor;
			}
			// Seven lines, indexes 0 to 6. The size, the English lines and all three translated
			// sets have to stay in step. A translated block that writes fewer indexes leaves
			// English text in the remaining slots.
			dialogueBossEnd = new Dialogue[7];
			for (int i = 0; i < dialogueBossEnd.Length; i++)
			{
				dialogueBossEnd[i] = new Dialogue();
			}
			// This conversation begins and ends with the same speaker value, at index 0 and index
			// 6.
			dialogueBossEnd[0].text = "Are you okay?";
			dialogueBossEnd[0].character = Dialogue.Character.Professor;
			dialogueBossEnd[1].text = "Yes, Dad.";
			dialogueBossEnd[1].character = Dialogue.Character.Katy;
			dialogueBossEnd[2].text = "What on Earth was that thing?";
			dialogueBossEnd[2].character = Dialogue.Character.Duncan;
			dialogueBossEnd[3].text = "It must have been an alien robot. This is very concerning. I think they're headed down the floating village.";
			dialogueBossEnd[3].character = Dialogue.Character.Professor;
			dialogueBossEnd[4].text = "Oh no! We've got to do something!";
			dialogueBossEnd[4].character = Dialogue.Character.Katy;
			dialogueBossEnd[5].text = "Let's kick those aliens' asses!";
			dialogueBossEnd[5].character = Dialogue.Character.Duncan;
			dialogueBossEnd[6].text = "I'll alert the villagers immediately, and we'll head out soon.";
			dialogueBossEnd[6].character = Dialogue.Character.Professor;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				dialogueBossEnd[0].text = "¿Estáis bien?";
				dialogueBossEnd[0].character = Dialogue.Character.Professor;
				dialogueBossEnd[1].text = "Si papá.";
				dialogueBossEnd[1].character = Dialogue.Character.Katy;
				dialogueBossEnd[2].text = "¿Pero qué narices era ese robot?";
				dialogueBossEnd[2].character = Dialogue.Character.Duncan;
				dialogueBossEnd[3].text = "Debe ser tecnología alienígena. Estoy muy preocupado, creo que ahora se dirigen hacia el pueblo flotante.";
				dialogueBossEnd[3].character = Dialogue.Character.Professor;
				dialogueBossEnd[4].text = "Oh, no ¡Debemos hacer algo!";
				dialogueBossEnd[4].character = Dialogue.Character.Katy;
				dialogueBossEnd[5].text = "¡Vayamos a patearle el culo a esos extraterrestres!";
				dialogueBossEnd[5].character = Dialogue.Character.Duncan;
				dialogueBossEnd[6].text = "Avisaré a la gente del pueblo para que se refugien de inmediato y nos dirigiremos hacia allí!";
				dialogueBossEnd[6].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				dialogueBossEnd[0].text = "大丈夫か？";
				dialogueBossEnd[0].character = Dialogue.Character.Professor;
				dialogueBossEnd[1].text = "大丈夫よ。";
				dialogueBossEnd[1].character = Dialogue.Character.Katy;
				dialogueBossEnd[2].text = "しかしあのロボットは何だったんだ？";
				dialogueBossEnd[2].character = Dialogue.Character.Duncan;
				dialogueBossEnd[3].text = "エイリアンテクノロジーみたいじゃな。 空飛ぶ村へ向かっているようで心配じゃ。";
				dialogueBossEnd[3].character = Dialogue.Character.Professor;
				dialogueBossEnd[4].text = "いけない！何かしないと！";
				dialogueBossEnd[4].character = Dialogue.Character.Katy;
				dialogueBossEnd[5].text = "エイリアンをやっつけに行こうぜ！";
				dialogueBossEnd[5].character = Dialogue.Character.Duncan;
				dialogueBossEnd[6].text = "村の皆にすぐに避難 するように伝えて、 村へ行こう！";
				dialogueBossEnd[6].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				dialogueBossEnd[0].text = "Jól vagy?";
				dialogueBossEnd[0].character = Dialogue.Character.Professor;
				dialogueBossEnd[1].text = "Igen, apu.";
				dialogueBossEnd[1].character = Dialogue.Character.Katy;
				dialogueBossEnd[2].text = "De mi a fene volt az a robot?";
				dialogueBossEnd[2].character = Dialogue.Character.Duncan;
				dialogueBossEnd[3].text = "Valószínûleg földönkívüli technológia. Nagyon aggódok emiatt, szerintem a lebegõ falu felé haladnak.";
				dialogueBossEnd[3].character = Dialogue.Character.Professor;
				dialogueBossEnd[4].text = "Ó, ne. Tennünk kell valamit!";
				dialogueBossEnd[4].character = Dialogue.Character.Katy;
				dialogueBossEnd[5].text = "Rúgjuk szét a földönkívüli feneküket!";
				dialogueBossEnd[5].character = Dialogue.Character.Duncan;
				dialogueBossEnd[6].text = "Azonnal figyelmeztetem a lakókat és odamegyünk.";
				dialogueBossEnd[6].character = Dialogue.Character.Professor;
			}
			// This is a one-line hint. Its text and speaker are the same in all four stage blocks,
			// so changing the wording means editing all four blocks and all three translations in
			// each.
			advise1 = new Dialogue[1];
			for (int i = 0; i < advise1.Length; i++)
			{
				advise1[i] = new Dialogue();
			}
			// This English sentence is the base. Devices set to Spanish, Japanese or Hungarian
			// replace it just below; every other device shows it as written.
			advise1[0].text = "Press the red button to attack and the blue button to use the secondary weapons. If you keep the red button pressed you can make a special attack. Defeat the aliens to fill the rocket bar.";
			advise1[0].character = Dialogue.Character.Professor;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				advise1[0].text = "Pulsa el botón rojo para atacar y el azul para usar las armas secundarias. Si mantienes pulsado el botón rojo puedes hacer un ataque especial. Vence e a los extraterrestres para llenar la barra del cohete.";
				advise1[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				advise1[0].text = "操作方法攻 撃するためは赤いボタンを 押して下さい。 補助武器を 使用するためには 青いボタンを 押して下さい。 赤いボタンを 押し続けるとスペシャル 攻撃が可能です。 エイリアンを倒すとロケットバ ーがいっぱいになって来ます。";
				advise1[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				advise1[0].text = "Nyomd meg a piros gombot a támadáshoz és a kék gombot a másodlagos fegyverek használatához. Ha nyomva tartod a piros gombot, speciális támadást hajthatsz végre. Gyõzd le a földönkívülieket a rakétasáv feltöltéséhez.";
				advise1[0].character = Dialogue.Character.Professor;
			}
			// A one-element array, like the other three hints. It is rebuilt in each stage block
			// with the same wording.
			advisebar1 = new Dialogue[1];
			for (int i = 0; i < advisebar1.Length; i++)
			{
				advisebar1[i] = new Dialogue();
			}
			// This English text appears again in every stage block. Only the translations below
			// replace it.
			advisebar1[0].text = "I left you a special weapon in the heliport. Shoot it as soon as you can.";
			advisebar1[0].character = Dialogue.Character.Professor;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				advisebar1[0].text = "Te he dejado un arma especial en el helipuerto. Dispárala tan pronto como puedas.";
				advisebar1[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				advisebar1[0].text = "スペシャル武器をヘリ ポートへおいてきたぞ！ 出来るだけ早く撃つのじゃ！";
				advisebar1[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				advisebar1[0].text = "Hagytam a számodra egy különleges fegyvert a leszállópályán. Lõdd ki, amilyen gyorsan csak tudod.";
				advisebar1[0].character = Dialogue.Character.Professor;
			}
			// Single-line hint. Its array and contents match the ones built in every other stage
			// block.
			advisebar2 = new Dialogue[1];
			for (int i = 0; i < advisebar2.Length; i++)
			{
				advisebar2[i] = new Dialogue();
			}
			// The English base line; the three language checks below may overwrite it.
			advisebar2[0].text = "Well done. Now you have another rocket ready. Keep fighting.";
			advisebar2[0].character = Dialogue.Character.Professor;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				advisebar2[0].text = "¡Bien hecho! Ya tienes otro cohete preparado. Sigue así.";
				advisebar2[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				advisebar2[0].text = "良い調子じゃ！ ロケットの 準備ができてるぞ！ そのままいくのじゃ！";
				advisebar2[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				advisebar2[0].text = "Szép munka. Készen áll a következõ rakéta. Harcolj tovább.";
				advisebar2[0].character = Dialogue.Character.Professor;
			}
			// The last of the four hints. Each one holds exactly one Dialogue at index 0.
			advisebar3 = new Dialogue[1];
			for (int i = 0; i < advisebar3.Length; i++)
			{
				advisebar3[i] = new Dialogue();
			}
			// The English base line, the same in every stage block.
			advisebar3[0].text = "Now you have the last rocket ready. The UFO is about to fall.";
			advisebar3[0].character = Dialogue.Character.Professor;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				advisebar3[0].text = "Ya tienes el último cohete listo. El platillo volante está a punto de caer.";
				advisebar3[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				advisebar3[0].text = "最後のロケットの 準備ができたようじゃ。 もうすぐUFOが落ちるぞ！";
				advisebar3[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				advisebar3[0].text = "Készen áll az utolsó rakéta. Az UFÓ már majdnem lezuhant.";
				advisebar3[0].character = Dialogue.Character.Professor;
			}
			// Per-bar enemy odds come in three tables, one for each rocket bar, with `enemiesBar0`
			// for bar 0, `enemiesBar1` for bar 1 and `enemiesBar2` for bar 2. This first table sums
			// to 100 (80 + 20).
			enemiesBar0 = (UnityScript.Lang.Array)new[] { 80, 0, 0, 0, 0, 0, 0, 20, 0, 0 };
			// Bar 1 keeps the two positions used in bar 0 (0 and 7) and adds positions 1 and 2.
			// The four values sum to 99.97. Position 0 drops from 80 in bar 0 to 42.85 here.
			enemiesBar1 = (UnityScript.Lang.Array)new[] { 42.85f, 21.42f, 14.28f, 0, 0, 0, 0, 21.42f, 0, 0 };
			// This is the same table as the survival default set at the top of Awake, entry for
			// entry. Position 2 at 33.33 is now the largest value, about twice position 0 at
			// 16.66.
			enemiesBar2 = (UnityScript.Lang.Array)new[] { 16.66f, 22.22f, 33.33f, 0, 0, 0, 0, 27.77f, 0, 0 };
			// Writing through Instance reaches this same object, because Instance was set to
			// `this` at the start of Awake. The outer array holds the three bar tables in order 0,
			// 1, 2. Each table is one of these locals, so the shared field ends up referring to
			// the arrays built just above.
			Instance.enemiesFrecuenciesPerBar = (UnityScript.Lang.Array)new[] { enemiesBar0, enemiesBar1, enemiesBar2 };
			// Sixteen entries per table, matching the survival items tables. Position 0 falls from
			// 19.23 in bar 0 to 11.94 in bar 2, and position 14 stays 0 in all three.
			itemsBar0 = (UnityScript.Lang.Array)new[] { 19.23f, 15.38f, 11.54f, 9.62f, 7.69f, 5.77f, 3.85f, 1.92f, 3.85f, 5.77f, 3.85f, 1.92f, 3.85f, 1.92f, 0, 1.92f };
			// This table shows up again later: stage 2's itemsBar0 has these same sixteen numbers.
			itemsBar1 = (UnityScript.Lang.Array)new[] { 13.56f, 16.95f, 13.56f, 10.17f, 8.47f, 6.78f, 5.08f, 3.39f, 3.39f, 5.08f, 3.39f, 1.69f, 3.39f, 1.69f, 0, 1.69f };
			itemsBar2 = (UnityScript.Lang.Array)new[] { 11.94f, 13.43f, 13.43f, 8.96f, 7.46f, 5.97f, 4.48f, 2.99f, 4.48f, 5.97f, 4.48f, 2.99f, 4.48f, 2.99f, 0, 2.9f };
			// Same wrapping as for enemies: three tables, one per bar, stored on the shared
			// Instance.
			Instance.itemsFrecuenciesPerBar = (UnityScript.Lang.Array)new[] { itemsBar0, itemsBar1, itemsBar2 };
			// `weaponsBar0` and `weaponsBar1` hold the same weapon odds, so bars 0 and 1 of stage 1
			// share weapon chances.
			weaponsBar0 = (UnityScript.Lang.Array)new[] { 0f, 9.42f, 13.32f, 4.76f, 0f, 2.86f, 0f, 0f, 0f, 0f, 12.56f, 0f, 0f, 0f, 19.02f, 14.27f, 14.27f, 9.51f };
			// The nine non-zero entries are at positions 1, 2, 3, 5, 10, 14, 15, 16 and 17, and
			// they add up to 99.99. Position 14 carries the most at 19.02.
			weaponsBar1 = (UnityScript.Lang.Array)new[] { 0f, 9.42f, 13.32f, 4.76f, 0f, 2.86f, 0f, 0f, 0f, 0f, 12.56f, 0f, 0f, 0f, 19.02f, 14.27f, 14.27f, 9.51f };
			// Bar 2 gives positions 4 and 6 values above zero (1.13 and 4.49); both are zero in
			// bars 0 and 1. The eleven non-zero entries sum to 99.98.
			weaponsBar2 = (UnityScript.Lang.Array)new[] { 0f, 6.73f, 13.47f, 8.98f, 1.13f, 6.73f, 4.49f, 0f, 0f, 0f, 13.57f, 0f, 0f, 0f, 16.84f, 11.22f, 11.22f, 5.6f };
			// The last of the three per-bar stores for this stage. After it runs, the enemy, item
			// and weapon fields each hold a three-table outer array.
			Instance.weaponsFrecuenciesPerBar = (UnityScript.Lang.Array)new[] { weaponsBar0, weaponsBar1, weaponsBar2 };
			// These writes go into an array that this method never creates.
			// specialSpawnInBarNumber must already exist with at least three slots when Awake
			// runs; if it is null this throws NullReferenceException, and if it is shorter it
			// throws IndexOutOfRangeException. Stage 1 uses 4, 5, 7, and the other three stages
			// all use 5, 6, 8.
			specialSpawnInBarNumber[0] = 4;
			specialSpawnInBarNumber[1] = 5;
			specialSpawnInBarNumber[2] = 7;
			// As with the spawn numbers, the array must already have at least three slots. Stage
			// 1's caps rise with each bar: 150, then 250, then 300, a total of 700. The later
			// stages use higher caps: 1500 in all for stage 2, 1920 for stage 3 and 2500 for stage
			// 4.
			rocketBarMaxPointsNumber[0] = 150;
			rocketBarMaxPointsNumber[1] = 250;
			rocketBarMaxPointsNumber[2] = 300;
		}
		// The stage 2 block follows the same pattern as stage 1. Only the number of dialogue
		// lines, the text and the table values differ.
		if (stage == 2)
		{
			// Seven intro lines, indexes 0 to 6, two fewer than stage 1's intro. All three
			// translated sets below write all seven indexes.
			dialogueIntro = new Dialogue[7];
			for (int i = 0; i < dialogueIntro.Length; i++)
			{
				dialogueIntro[i] = new Dialogue();
			}
			// The English base text for stage 2's intro; any of the three language blocks that
			// follow replaces it as a whole.
			dialogueIntro[0].text = "Wow, this town is completely deserted.";
			dialogueIntro[0].character = Dialogue.Character.Katy;
			dialogueIntro[1].text = "Yeah, I never thought people would believe your father when he said we were being attacked by aliens.";
			dialogueIntro[1].character = Dialogue.Character.Duncan;
			dialogueIntro[2].text = "...";
			dialogueIntro[2].character = Dialogue.Character.Katy;
			dialogueIntro[3].text = "Well, it seems that for now the villagers are safe. Just what do these creatures want?";
			dialogueIntro[3].character = Dialogue.Character.Professor;
			dialogueIntro[4].text = "Duncan has always been a little thug. I wouldn't be surprised if they're here to get him.";
			dialogueIntro[4].character = Dialogue.Character.Katy;
			dialogueIntro[5].text = "Hey, I haven't done anything wrong... I think.";
			dialogueIntro[5].character = Dialogue.Character.Duncan;
			dialogueIntro[6].text = "Kids, no more joking around. Here they come again.";
			dialogueIntro[6].character = Dialogue.Character.Professor;
			// The Spanish override. As in every block, the speaker at each index is written again
			// with the same value as the English set.
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				dialogueIntro[0].text = "¡Vaya! El pueblo está desierto.";
				dialogueIntro[0].character = Dialogue.Character.Katy;
				dialogueIntro[1].text = "Sí, jamás pense que la gente creería a tu padre cuando les dijo que nos atacaban los extraterrestres.";
				dialogueIntro[1].character = Dialogue.Character.Duncan;
				dialogueIntro[2].text = "...";
				dialogueIntro[2].character = Dialogue.Character.Katy;
				dialogueIntro[3].text = "Bueno parece que por ahora la gente del pueblo está a salvo. ¿Que querrán esos seres de nosotros?";
				dialogueIntro[3].character = Dialogue.Character.Professor;
				dialogueIntro[4].text = "Duncan siempre ha sido un poco gamberro. No me extrañaría que hubiesen venido a por él.";
				dialogueIntro[4].character = Dialogue.Character.Katy;
				dialogueIntro[5].text = "Yo no he hecho nada... Creo.";
				dialogueIntro[5].character = Dialogue.Character.Duncan;
				dialogueIntro[6].text = "Chicos dejaos de bromas. Ahí vienen de nuevo.";
				dialogueIntro[6].character = Dialogue.Character.Professor;
			}
			// The Japanese override, exclusive with the other two because all three test the same
			// systemLanguage value.
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				dialogueIntro[0].text = "まあ、 誰もいないわ。";
				dialogueIntro[0].character = Dialogue.Character.Katy;
				dialogueIntro[1].text = "村人が君のお父さんの言う エイリアンが攻撃してくる事を 信じるなんて。。。 僕は考えもしなかった。";
				dialogueIntro[1].character = Dialogue.Character.Duncan;
				dialogueIntro[2].text = "。。。";
				dialogueIntro[2].character = Dialogue.Character.Katy;
				dialogueIntro[3].text = "とにかく今、村人は無事の様じゃな。 だがあの者達はいったい何の ために来たんじゃ？";
				dialogueIntro[3].character = Dialogue.Character.Professor;
				dialogueIntro[4].text = "ダンカンはいつも意地悪しているからあな たを探しにきても私は驚かないけどね。";
				dialogueIntro[4].character = Dialogue.Character.Katy;
				dialogueIntro[5].text = "僕は何もしてないよ。。。 多分。";
				dialogueIntro[5].character = Dialogue.Character.Duncan;
				dialogueIntro[6].text = "君たち、 冗談はほどほどにするのじゃ。 エイリアンが 来るぞ。";
				dialogueIntro[6].character = Dialogue.Character.Professor;
			}
			// The Hungarian override, which writes indexes 0 to 6 in full.
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				dialogueIntro[0].text = "Ejha, ez a város elhagyatott.";
				dialogueIntro[0].character = Dialogue.Character.Katy;
				dialogueIntro[1].text = "Ja, nem gondoltam volna, hogy az emberek hisznek az édesapádnak, amikor földönkívüliek támadására figyelmezteti õket.";
				dialogueIntro[1].character = Dialogue.Character.Duncan;
				dialogueIntro[2].text = "...";
				dialogueIntro[2].character = Dialogue.Character.Katy;
				dialogueIntro[3].text = "Nos, úgy tûnik egyelõre a lakók biztonságban vannak. Mit akarnak ezek a lények?";
				dialogueIntro[3].character = Dialogue.Character.Professor;
				dialogueIntro[4].text = "Duncan mindig is egy kis bûnözõ volt. Nem csodálkoznék, ha érte jöttek volna.";
				dialogueIntro[4].character = Dialogue.Character.Katy;
				dialogueIntro[5].text = "Nem csináltam semmi rosszat... azt hiszem.";
				dialogueIntro[5].character = Dialogue.Character.Duncan;
				dialogueIntro[6].text = "Gyerekek, elég a mókából. Itt jönnek megint.";
				dialogueIntro[6].character = Dialogue.Character.Professor;
			}
			// Four lines, indexes 0 to 3. This is stage 2's shortest conversation. Every language
			// block writes exactly these four indexes.
			dialogueBossStart = new Dialogue[4];
			for (int i = 0; i < dialogueBossStart.Length; i++)
			{
				dialogueBossStart[i] = new Dialogue();
			}
			// The English base lines; the speakers alternate between two characters at indexes 0
			// to 3.
			dialogueBossStart[0].text = "They're getting stronger!";
			dialogueBossStart[0].character = Dialogue.Character.Katy;
			dialogueBossStart[1].text = "Yeah, but we beat them again, now they definitely won't come back.";
			dialogueBossStart[1].character = Dialogue.Character.Duncan;
			dialogueBossStart[2].text = "What were you saying?";
			dialogueBossStart[2].character = Dialogue.Character.Katy;
			dialogueBossStart[3].text = "...";
			dialogueBossStart[3].character = Dialogue.Character.Duncan;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				dialogueBossStart[0].text = "¡Cada vez son más fuertes!";
				dialogueBossStart[0].character = Dialogue.Character.Katy;
				dialogueBossStart[1].text = "Si, pero hemos vuelto a vencer, seguro que no se atreven a volver por aquí.";
				dialogueBossStart[1].character = Dialogue.Character.Duncan;
				dialogueBossStart[2].text = "¿Qué decías Duncan?";
				dialogueBossStart[2].character = Dialogue.Character.Katy;
				dialogueBossStart[3].text = "...";
				dialogueBossStart[3].character = Dialogue.Character.Duncan;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				dialogueBossStart[0].text = "だんだん強力に なって来てるわ！";
				dialogueBossStart[0].character = Dialogue.Character.Katy;
				dialogueBossStart[1].text = "そうだね、 でももう二度と戻ってこないと思うよ。";
				dialogueBossStart[1].character = Dialogue.Character.Duncan;
				dialogueBossStart[2].text = "今何か言った？";
				dialogueBossStart[2].character = Dialogue.Character.Katy;
				dialogueBossStart[3].text = "。。。";
				dialogueBossStart[3].character = Dialogue.Character.Duncan;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				dialogueBossStart[0].text = "Egyre erõsebbé válnak!";
				dialogueBossStart[0].character = Dialogue.Character.Katy;
				dialogueBossStart[1].text = "Igen, de megint gyõztünk, most már biztosan nem térnek vissza.";
				dialogueBossStart[1].character = Dialogue.Character.Duncan;
				dialogueBossStart[2].text = "Duncan, mit is mondtál az elõbb?";
				dialogueBossStart[2].character = Dialogue.Character.Katy;
				dialogueBossStart[3].text = "...";
				dialogueBossStart[3].character = Dialogue.Character.Duncan;
			}
			// Eight lines, indexes 0 to 7. Every translated set below must write through index 7,
			// or English text stays in the remaining slots.
			dialogueBossEnd = new Dialogue[8];
			for (int i = 0; i < dialogueBossEnd.Length; i++)
			{
				dialogueBossEnd[i] = new Dialogue();
			}
			// The English base lines for stage 2's closing conversation.
			dialogueBossEnd[0].text = "That robot was way more advanced than the last one!";
			dialogueBossEnd[0].character = Dialogue.Character.Duncan;
			dialogueBossEnd[1].text = "Do you know where they're going now, Dad?";
			dialogueBossEnd[1].character = Dialogue.Character.Katy;
			dialogueBossEnd[2].text = "By my calculations, they are likely heading to the tropical island.";
			dialogueBossEnd[2].character = Dialogue.Character.Professor;
			dialogueBossEnd[3].text = "Yeah! Let's go to Tropical Island! Sunbathing, swimming at the beach, and eating ice-cream sounds great.";
			dialogueBossEnd[3].character = Dialogue.Character.Katy;
			dialogueBossEnd[4].text = "Katy, we aren't talking about going on a vacation. We need to stop the aliens.";
			dialogueBossEnd[4].character = Dialogue.Character.Duncan;
			dialogueBossEnd[5].text = "...";
			dialogueBossEnd[5].character = Dialogue.Character.Katy;
			dialogueBossEnd[6].text = "We must hurry, I want to know what they are doing.";
			dialogueBossEnd[6].character = Dialogue.Character.Professor;
			dialogueBossEnd[7].text = "Let's finish them off!";
			dialogueBossEnd[7].character = Dialogue.Character.Duncan;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				dialogueBossEnd[0].text = "¡Ese robot era mucho mas sofisticado y fuerte!";
				dialogueBossEnd[0].character = Dialogue.Character.Duncan;
				dialogueBossEnd[1].text = "¿Sabes hacia dónde se dirigen ahora papá?";
				dialogueBossEnd[1].character = Dialogue.Character.Katy;
				dialogueBossEnd[2].text = "Según mis cálculos van hacia la isla tropical.";
				dialogueBossEnd[2].character = Dialogue.Character.Professor;
				dialogueBossEnd[3].text = "Si!, vamos a la isla tropical, tomar el sol, bañarse en la playa y comer helado. ¡Sería genial!";
				dialogueBossEnd[3].character = Dialogue.Character.Katy;
				dialogueBossEnd[4].text = "Katy, no estamos hablando de vacaciones sino de acabar con esos bichos.";
				dialogueBossEnd[4].character = Dialogue.Character.Duncan;
				dialogueBossEnd[5].text = "...";
				dialogueBossEnd[5].character = Dialogue.Character.Katy;
				dialogueBossEnd[6].text = "Debemos darnos prisa, a saber que es lo próximo que nos tienen preparado.";
				dialogueBossEnd[6].character = Dialogue.Character.Professor;
				dialogueBossEnd[7].text = "¡Vamos a por ellos!";
				dialogueBossEnd[7].character = Dialogue.Character.Duncan;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				dialogueBossEnd[0].text = "あのロボットは前より倒す のが大変だったね！";
				dialogueBossEnd[0].character = Dialogue.Character.Duncan;
				dialogueBossEnd[1].text = "お父さん、 今どこへ向かっているか分かる？";
				dialogueBossEnd[1].character = Dialogue.Character.Katy;
				dialogueBossEnd[2].text = "ワシの計算によると 今度はトロピカルアイランドへ 向かってる ようじゃな。";
				dialogueBossEnd[2].character = Dialogue.Character.Professor;
				dialogueBossEnd[3].text = "わあ、 トロピカルアイランドで太陽を あびたり海で泳いだり アイスクリームも食べられたら良いなー。";
				dialogueBossEnd[3].character = Dialogue.Character.Katy;
				dialogueBossEnd[4].text = "カティ、 今はそういう話しを している場合じゃないだろ。 あいつらをやっつけないと！。";
				dialogueBossEnd[4].character = Dialogue.Character.Duncan;
				dialogueBossEnd[5].text = "。。。";
				dialogueBossEnd[5].character = Dialogue.Character.Katy;
				dialogueBossEnd[6].text = "急ぐのじゃ、 次に何が現れるの か分からないからな。";
				dialogueBossEnd[6].character = Dialogue.Character.Professor;
				dialogueBossEnd[7].text = "出発しようぜ！";
				dialogueBossEnd[7].character = Dialogue.Character.Duncan;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				dialogueBossEnd[0].text = "Az a robot már sokkal kifinomultabb és erõsebb volt!";
				dialogueBossEnd[0].character = Dialogue.Character.Duncan;
				dialogueBossEnd[1].text = "Tudod merre mennek most, apu?";
				dialogueBossEnd[1].character = Dialogue.Character.Katy;
				dialogueBossEnd[2].text = "A számításaim szerint a trópusi sziget felé vették az irányt.";
				dialogueBossEnd[2].character = Dialogue.Character.Professor;
				dialogueBossEnd[3].text = "Ja, menjünk a trópusi szigetre napfürdõzni, úszkálni a part mentén és jégkrémet enni, de nagyszerû is lenne.";
				dialogueBossEnd[3].character = Dialogue.Character.Katy;
				dialogueBossEnd[4].text = "Katy, itt nem üdülésrõl, hanem a földönkívüliek megállításáról van szó.";
				dialogueBossEnd[4].character = Dialogue.Character.Duncan;
				dialogueBossEnd[5].text = "...";
				dialogueBossEnd[5].character = Dialogue.Character.Katy;
				dialogueBossEnd[6].text = "Sietnünk kell, tudni akarom mit forgatnak a fejükben.";
				dialogueBossEnd[6].character = Dialogue.Character.Professor;
				dialogueBossEnd[7].text = "Végezzünk velük!";
				dialogueBossEnd[7].character = Dialogue.Character.Duncan;
			}
			// The hints from here down repeat stage 1's text word for word, in all four languages.
			// They are rebuilt because each stage block sets every dialogue field independently.
			advise1 = new Dialogue[1];
			for (int i = 0; i < advise1.Length; i++)
			{
				advise1[i] = new Dialogue();
			}
			advise1[0].text = "Press the red button to attack and the blue button to use the secondary weapons. If you keep the red button pressed you can make a special attack. Defeat the aliens to fill the rocket bar.";
			advise1[0].character = Dialogue.Character.Professor;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				advise1[0].text = "Pulsa el botón rojo para atacar y el azul para usar las armas secundarias. Si mantienes pulsado el botón rojo puedes hacer un ataque especial. Vence e a los extraterrestres para llenar la barra del cohete.";
				advise1[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				advise1[0].text = "操作方法攻 撃するためは赤いボタンを 押して下さい。 補助武器を 使用するためには 青いボタンを 押して下さい。 赤いボタンを 押し続けるとスペシャル 攻撃が可能です。 エイリアンを倒すとロケットバ ーがいっぱいになって来ます。";
				advise1[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				advise1[0].text = "Nyomd meg a piros gombot a támadáshoz és a kék gombot a másodlagos fegyverek használatához. Ha nyomva tartod a piros gombot, speciális támadást hajthatsz végre. Gyõzd le a földönkívülieket a rakétasáv feltöltéséhez.";
				advise1[0].character = Dialogue.Character.Professor;
			}
			// The same one-line hint as in stage 1, again built fresh here.
			advisebar1 = new Dialogue[1];
			for (int i = 0; i < advisebar1.Length; i++)
			{
				advisebar1[i] = new Dialogue();
			}
			advisebar1[0].text = "I left you a special weapon in the heliport. Shoot it as soon as you can.";
			advisebar1[0].character = Dialogue.Character.Professor;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				advisebar1[0].text = "Te he dejado un arma especial en el helipuerto. Dispárala tan pronto como puedas.";
				advisebar1[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				advisebar1[0].text = "スペシャル武器をヘリ ポートへおいてきたぞ！ 出来るだけ早く撃つのじゃ！";
				advisebar1[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				advisebar1[0].text = "Hagytam a számodra egy különleges fegyvert a leszállópályán. Lõdd ki, amilyen gyorsan csak tudod.";
				advisebar1[0].character = Dialogue.Character.Professor;
			}
			// Single-line hint, rebuilt with the same text as in the other stage blocks.
			advisebar2 = new Dialogue[1];
			for (int i = 0; i < advisebar2.Length; i++)
			{
				advisebar2[i] = new Dialogue();
			}
			advisebar2[0].text = "Well done. Now you have another rocket ready. Keep fighting.";
			advisebar2[0].character = Dialogue.Character.Professor;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				advisebar2[0].text = "¡Bien hecho! Ya tienes otro cohete preparado. Sigue así.";
				advisebar2[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				advisebar2[0].text = "良い調子じゃ！ ロケットの 準備ができてるぞ！ そのままいくのじゃ！";
				advisebar2[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				advisebar2[0].text = "Szép munka. Készen áll a következõ rakéta. Harcolj tovább.";
				advisebar2[0].character = Dialogue.Character.Professor;
			}
			// The final hint for this stage, the same as in stages 1, 3 and 4.
			advisebar3 = new Dialogue[1];
			for (int i = 0; i < advisebar3.Length; i++)
			{
				advisebar3[i] = new Dialogue();
			}
			advisebar3[0].text = "Now you have the last rocket ready. The UFO is about to fall.";
			advisebar3[0].character = Dialogue.Character.Professor;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				advisebar3[0].text = "Ya tienes el último cohete listo. El platillo volante está a punto de caer.";
				advisebar3[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				advisebar3[0].text = "最後のロケットの 準備ができたようじゃ。 もうすぐUFOが落ちるぞ！";
				advisebar3[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				advisebar3[0].text = "Készen áll az utolsó rakéta. Az UFÓ már majdnem lezuhant.";
				advisebar3[0].character = Dialogue.Character.Professor;
			}
			// Seven positions are above zero (0 to 4, 7 and 8), and they sum to 100.01. Position 2
			// carries the most at 25, four times position 0 at 6.25. Positions 5, 6 and 9 stay at
			// 0 in all three bars of this stage.
			enemiesBar0 = (UnityScript.Lang.Array)new[] { 6.25f, 15.63f, 25f, 15.63f, 6.25f, 0f, 0f, 23.44f, 7.81f, 0f };
			// Bar 1 moves weight away from position 0 (2.44) and toward positions 2, 3 and 7,
			// which each hold 21.95.
			enemiesBar1 = (UnityScript.Lang.Array)new[] { 2.44f, 9.76f, 21.95f, 21.95f, 9.76f, 0f, 0f, 21.95f, 12.2f, 0f };
			// This is the same as the enemy table that the unlockStages check picks for a value of
			// 2.
			enemiesBar2 = (UnityScript.Lang.Array)new[] { 2.94f, 5.88f, 17.65f, 23.53f, 14.71f, 0f, 0f, 17.65f, 17.65f, 0f };
			Instance.enemiesFrecuenciesPerBar = (UnityScript.Lang.Array)new[] { enemiesBar0, enemiesBar1, enemiesBar2 };
			// This table matches stage 1's itemsBar1 entry for entry. Stage 2 therefore starts
			// where stage 1's middle bar left off.
			itemsBar0 = (UnityScript.Lang.Array)new[] { 13.56f, 16.95f, 13.56f, 10.17f, 8.47f, 6.78f, 5.08f, 3.39f, 3.39f, 5.08f, 3.39f, 1.69f, 3.39f, 1.69f, 0, 1.69f };
			// Position 0 keeps falling across the bars: 13.56, then 11.94, then 10.77 in bar 2.
			itemsBar1 = (UnityScript.Lang.Array)new[] { 11.94f, 13.43f, 13.43f, 8.96f, 7.46f, 5.97f, 4.48f, 2.99f, 4.48f, 5.97f, 4.48f, 2.99f, 4.48f, 2.99f, 0, 2.99f };
			// The final items table for stage 2. Stage 3's itemsBar0 reuses these same sixteen
			// numbers.
			itemsBar2 = (UnityScript.Lang.Array)new[] { 10.77f, 12.31f, 13.85f, 9.23f, 7.69f, 6.15f, 4.62f, 3.08f, 4.62f, 6.15f, 4.62f, 3.08f, 4.62f, 3.08f, 0, 3.08f };
			Instance.itemsFrecuenciesPerBar = (UnityScript.Lang.Array)new[] { itemsBar0, itemsBar1, itemsBar2 };
			// Twelve non-zero positions, summing to exactly 100. Position 14 carries the most at
			// 18.75, three times position 1 at 6.25.
			weaponsBar0 = (UnityScript.Lang.Array)new[] { 0f, 6.25f, 10f, 10f, 1.25f, 7.5f, 5f, 0f, 0f, 0f, 10f, 2.5f, 0f, 0f, 18.75f, 11.25f, 11.25f, 6.25f };
			// Bar 1 gives position 7 a small value (1.23), where bar 0 has 0. Position 3 rises
			// from 10 to 12.27.
			weaponsBar1 = (UnityScript.Lang.Array)new[] { 0f, 3.68f, 7.36f, 12.27f, 1.84f, 8.59f, 6.13f, 1.23f, 0f, 0f, 6.13f, 6.13f, 0f, 0f, 18.4f, 11.04f, 11.04f, 6.13f };
			// By bar 2, position 1 has dropped to 0 and position 11 has grown to 12.33. The twelve
			// non-zero entries sum to 100.01.
			weaponsBar2 = (UnityScript.Lang.Array)new[] { 0f, 0f, 5.48f, 16.44f, 2.74f, 10.96f, 8.22f, 2.74f, 0f, 0f, 2.74f, 12.33f, 0f, 0f, 16.44f, 9.59f, 9.59f, 2.74f };
			Instance.weaponsFrecuenciesPerBar = (UnityScript.Lang.Array)new[] { weaponsBar0, weaponsBar1, weaponsBar2 };
			// The same values (5, 6, 8) that stages 3 and 4 use; only stage 1 differs. The array
			// must already have three slots.
			specialSpawnInBarNumber[0] = 5;
			specialSpawnInBarNumber[1] = 6;
			specialSpawnInBarNumber[2] = 8;
			// The caps grow by 50 per bar here (450, 500, 550), a total of 1500. That is more than
			// twice stage 1's total of 700.
			rocketBarMaxPointsNumber[0] = 450;
			rocketBarMaxPointsNumber[1] = 500;
			rocketBarMaxPointsNumber[2] = 550;
		}
		// The stage 3 block, with the same shape again: three conversations, four hints, the
		// per-bar tables, spawn numbers and caps.
		if (stage == 3)
		{
			// Six intro lines, indexes 0 to 5, the shortest intro of the four stages.
			dialogueIntro = new Dialogue[6];
			for (int i = 0; i < dialogueIntro.Length; i++)
			{
				dialogueIntro[i] = new Dialogue();
			}
			// The English base lines; the three language blocks below replace all six.
			dialogueIntro[0].text = "Yay! We're at the beach! ... To defeat those evil aliens, I mean.";
			dialogueIntro[0].character = Dialogue.Character.Katy;
			dialogueIntro[1].text = "Be careful to stay out of the water. I heard it's full of jelly beans.";
			dialogueIntro[1].character = Dialogue.Character.Duncan;
			dialogueIntro[2].text = "You mean jellyfish.";
			dialogueIntro[2].character = Dialogue.Character.Professor;
			dialogueIntro[3].text = "Uh, sure, that's what I said.";
			dialogueIntro[3].character = Dialogue.Character.Duncan;
			dialogueIntro[4].text = "This place is so beautiful! Why do they have to try to destroy it?";
			dialogueIntro[4].character = Dialogue.Character.Katy;
			dialogueIntro[5].text = "Speak of the devil... They're here!";
			dialogueIntro[5].character = Dialogue.Character.Professor;
			// The Spanish set. Each index keeps the speaker that the English set gave it.
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				dialogueIntro[0].text = "¡Por fin! ¡Ya estamos en la playa! Ejem, para derrotar a esos malvados alienígenas, quiero decir.";
				dialogueIntro[0].character = Dialogue.Character.Katy;
				dialogueIntro[1].text = "Hay que tener cuidado y no entrar en el agua, he oído que está infectado de merluzas.";
				dialogueIntro[1].character = Dialogue.Character.Duncan;
				dialogueIntro[2].text = "Querrás decir medusas.";
				dialogueIntro[2].character = Dialogue.Character.Professor;
				dialogueIntro[3].text = "Claro. Medusas, si es lo que he dicho.";
				dialogueIntro[3].character = Dialogue.Character.Duncan;
				dialogueIntro[4].text = "Con lo bonito que es este lugar, ¿por qué tienen que venir a fastidiarnos?";
				dialogueIntro[4].character = Dialogue.Character.Katy;
				dialogueIntro[5].text = "Hablando del rey de Roma. !Ya estan aquí!";
				dialogueIntro[5].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				dialogueIntro[0].text = "やっと海へたどりついたわ！ 。。。もちろんエイリアンを やっつけにね。";
				dialogueIntro[0].character = Dialogue.Character.Katy;
				dialogueIntro[1].text = "水に入らない様に気をつけろ、 噂によると海がメルルーサで いっぱいだそうだ。";
				dialogueIntro[1].character = Dialogue.Character.Duncan;
				dialogueIntro[2].text = "メデューサ （クラゲ） の事じゃないか？";
				dialogueIntro[2].character = Dialogue.Character.Professor;
				dialogueIntro[3].text = "そ。。。 そうそう！ それを言いたかったんだ！";
				dialogueIntro[3].character = Dialogue.Character.Duncan;
				dialogueIntro[4].text = "こんなにきれいな所なの に何で私達の 邪魔をしに来たの かしら。?";
				dialogueIntro[4].character = Dialogue.Character.Katy;
				dialogueIntro[5].text = "噂をすれば影、 でてきたぞ！";
				dialogueIntro[5].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				dialogueIntro[0].text = "Végre! A parton vagyunk!... mármint úgy értem, elõre a gonosz földönkívüliek legyõzésére!";
				dialogueIntro[0].character = Dialogue.Character.Katy;
				dialogueIntro[1].text = "Légy óvatos és ne menj a vízbe, azt hallottam, hogy tele van mimózákkal.";
				dialogueIntro[1].character = Dialogue.Character.Duncan;
				dialogueIntro[2].text = "Te a medúzákra gondolsz.";
				dialogueIntro[2].character = Dialogue.Character.Professor;
				dialogueIntro[3].text = "Persze, én is azt mondtam.";
				dialogueIntro[3].character = Dialogue.Character.Duncan;
				dialogueIntro[4].text = "Ez a hely olyan gyönyörû, miért akarják egyszerûen elpusztítani?";
				dialogueIntro[4].character = Dialogue.Character.Katy;
				dialogueIntro[5].text = "Emlegetett szamár, már itt is vannak!";
				dialogueIntro[5].character = Dialogue.Character.Professor;
			}
			// Five lines, indexes 0 to 4. Indexes 2 and 3 share a speaker, as do 0 in one case and
			// 4 in another, so the speaker values cannot be inferred from the positions.
			dialogueBossStart = new Dialogue[5];
			for (int i = 0; i < dialogueBossStart.Length; i++)
			{
				dialogueBossStart[i] = new Dialogue();
			}
			// The English base text for stage 3's boss-start conversation.
			dialogueBossStart[0].text = "We've defeated them again.";
			dialogueBossStart[0].character = Dialogue.Character.Professor;
			dialogueBossStart[1].text = "Just wait, next something will happen, and another robot will appear.";
			dialogueBossStart[1].character = Dialogue.Character.Duncan;
			dialogueBossStart[2].text = "What are you saying, Duncan? Don't let yourself be jinxed!";
			dialogueBossStart[2].character = Dialogue.Character.Katy;
			dialogueBossStart[3].text = "!!!";
			dialogueBossStart[3].character = Dialogue.Character.Katy;
			dialogueBossStart[4].text = "See? Told you.";
			dialogueBossStart[4].character = Dialogue.Character.Duncan;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				dialogueBossStart[0].text = "Hemos acabado con ellos.";
				dialogueBossStart[0].character = Dialogue.Character.Professor;
				dialogueBossStart[1].text = "Seguro ahora pasa algo y aparece un robot.";
				dialogueBossStart[1].character = Dialogue.Character.Duncan;
				dialogueBossStart[2].text = "¿Pero qué dices Duncan? ¡No seas gafe!";
				dialogueBossStart[2].character = Dialogue.Character.Katy;
				dialogueBossStart[3].text = "!!!";
				dialogueBossStart[3].character = Dialogue.Character.Katy;
				dialogueBossStart[4].text = "¿Ves? Te lo dije.";
				dialogueBossStart[4].character = Dialogue.Character.Duncan;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				dialogueBossStart[0].text = "やっと皆を倒した様じゃ。";
				dialogueBossStart[0].character = Dialogue.Character.Professor;
				dialogueBossStart[1].text = "でも また何か起こってロボッ トとか出て来たりしてね。";
				dialogueBossStart[1].character = Dialogue.Character.Duncan;
				dialogueBossStart[2].text = "ダンカンなにを言ってるの？ 冗談はやめて！";
				dialogueBossStart[2].character = Dialogue.Character.Katy;
				dialogueBossStart[3].text = "！！！";
				dialogueBossStart[3].character = Dialogue.Character.Katy;
				dialogueBossStart[4].text = "ほら、 言っただろ？";
				dialogueBossStart[4].character = Dialogue.Character.Duncan;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				dialogueBossStart[0].text = "Legyõztük õket.";
				dialogueBossStart[0].character = Dialogue.Character.Professor;
				dialogueBossStart[1].text = "Most történni fog valami és megjelenik egy robot.";
				dialogueBossStart[1].character = Dialogue.Character.Duncan;
				dialogueBossStart[2].text = "Miket mondasz, Duncan? Ne fesd az ördögöt a falra!";
				dialogueBossStart[2].character = Dialogue.Character.Katy;
				dialogueBossStart[3].text = "!!!";
				dialogueBossStart[3].character = Dialogue.Character.Katy;
				dialogueBossStart[4].text = "Látod? Én megmondtam.";
				dialogueBossStart[4].character = Dialogue.Character.Duncan;
			}
			// Seventeen lines, indexes 0 to 16, the longest conversation in this method. It is the
			// first to use Dialogue.Character.King. Each translated block below writes all
			// seventeen indexes, so resizing means editing four sets of seventeen assignments.
			dialogueBossEnd = new Dialogue[17];
			for (int i = 0; i < dialogueBossEnd.Length; i++)
			{
				dialogueBossEnd[i] = new Dialogue();
			}
			// The English base lines; the language blocks that follow overwrite every one of them.
			dialogueBossEnd[0].text = "What's wrong with that robot?";
			dialogueBossEnd[0].character = Dialogue.Character.Duncan;
			dialogueBossEnd[1].text = "Oh no! There was one of them inside the robot!";
			dialogueBossEnd[1].character = Dialogue.Character.Katy;
			dialogueBossEnd[2].text = "I'm so fed up with this...";
			dialogueBossEnd[2].character = Dialogue.Character.Duncan;
			dialogueBossEnd[3].text = "No please, I do not want to fight!";
			dialogueBossEnd[3].character = Dialogue.Character.King;
			dialogueBossEnd[4].text = "Oh! You can speak. Interesting.";
			dialogueBossEnd[4].character = Dialogue.Character.Professor;
			dialogueBossEnd[5].text = "Of course I know how to speak!";
			dialogueBossEnd[5].character = Dialogue.Character.King;
			dialogueBossEnd[6].text = "Who are you? Why are you on our planet?";
			dialogueBossEnd[6].character = Dialogue.Character.Katy;
			dialogueBossEnd[7].text = "I am the King Moonstar. I come from a distant galaxy. It was never my intention to attack you. I need your help!";
			dialogueBossEnd[7].character = Dialogue.Character.King;
			dialogueBossEnd[8].text = "You didn't want to attack us? He's trying to trick us!";
			dialogueBossEnd[8].character = Dialogue.Character.Duncan;
			dialogueBossEnd[9].text = "No please, believe me. A strange scientist brought my people to this planet with the intent to clone us and create an army of his own army to conquer Earth. I did not want to work with him, so he had me locked inside the robot. Even worse, my daughter has been kidnapped!";
			dialogueBossEnd[9].character = Dialogue.Character.King;
			dialogueBossEnd[10].text = "What is the name of the evil scientist?";
			dialogueBossEnd[10].character = Dialogue.Character.Professor;
			dialogueBossEnd[11].text = "Professor Gerald Honda. You must help me, my daughter is in danger.";
			dialogueBossEnd[11].character = Dialogue.Character.King;
			dialogueBossEnd[12].text = "Gerald Honda is the one who did this!? I will never forgive him! Science should never be used for things like this.";
			dialogueBossEnd[12].character = Dialogue.Character.Professor;
			dialogueBossEnd[13].text = "Dad, do you know him?";
			dialogueBossEnd[13].character = Dialogue.Character.Katy;
			dialogueBossEnd[14].text = "We were teammates and rivals in college. That maniac of robotics is an envious.";
			dialogueBossEnd[14].character = Dialogue.Character.Professor;
			dialogueBossEnd[15].text = "Let's go to his lab!";
			dialogueBossEnd[15].character = Dialogue.Character.Duncan;
			dialogueBossEnd[16].text = "Yeah!";
			dialogueBossEnd[16].character = Dialogue.Character.Katy;
			// The Spanish override for all seventeen lines, with the same speakers as the English
			// set.
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				dialogueBossEnd[0].text = "¿Qué le pasa a este robot?";
				dialogueBossEnd[0].character = Dialogue.Character.Duncan;
				dialogueBossEnd[1].text = "¡Oh no! Había otro bicho dentro del robot.";
				dialogueBossEnd[1].character = Dialogue.Character.Katy;
				dialogueBossEnd[2].text = "¡Me teneis hasta las narices!";
				dialogueBossEnd[2].character = Dialogue.Character.Duncan;
				dialogueBossEnd[3].text = "No por favor, no quiero pelear.";
				dialogueBossEnd[3].character = Dialogue.Character.King;
				dialogueBossEnd[4].text = "¡Oh! Pero si sabe hablar. Interesante.";
				dialogueBossEnd[4].character = Dialogue.Character.Professor;
				dialogueBossEnd[5].text = "¡Claro que sé hablar!";
				dialogueBossEnd[5].character = Dialogue.Character.King;
				dialogueBossEnd[6].text = "¿Quién eres? ¿Por qué estas en nuestro planeta?";
				dialogueBossEnd[6].character = Dialogue.Character.Katy;
				dialogueBossEnd[7].text = "Soy el Rey Moonstar, vengo de una lejana galaxia, nunca fue mi intención atacaros. ¡Necesito vuestra ayuda!";
				dialogueBossEnd[7].character = Dialogue.Character.King;
				dialogueBossEnd[8].text = "¿No querías atacarnos? Seguro que nos estas intentando engañar.";
				dialogueBossEnd[8].character = Dialogue.Character.Duncan;
				dialogueBossEnd[9].text = "No por favor, creedme. Un extraño científico nos trajo a mí y a mi gente a este planeta con el propósito de clonarnos y crear su propio ejército para poder conquistar la tierra. No quise colaborar con él y me encerró en ese robot, lo peor de todo es que ha secuestrado a mi hija.";
				dialogueBossEnd[9].character = Dialogue.Character.King;
				dialogueBossEnd[10].text = "¿Cómo se llama ese malvado científico?";
				dialogueBossEnd[10].character = Dialogue.Character.Professor;
				dialogueBossEnd[11].text = "Es el profesor Gerald Honda. Debéis ayudarme mi hija está en peligro.";
				dialogueBossEnd[11].character = Dialogue.Character.King;
				dialogueBossEnd[12].text = "¡¿Gerald Honda es culpable de todo esto?! No se lo perdonaré. La ciencia no se debe usar para cosas así.";
				dialogueBossEnd[12].character = Dialogue.Character.Professor;
				dialogueBossEnd[13].text = "Papa ¿lo conoces?";
				dialogueBossEnd[13].character = Dialogue.Character.Katy;
				dialogueBossEnd[14].text = "Éramos compañeros y rivales en la universidad, ese maniático de la robótica es un envidioso.";
				dialogueBossEnd[14].character = Dialogue.Character.Professor;
				dialogueBossEnd[15].text = "¡Vamos a por él!";
				dialogueBossEnd[15].character = Dialogue.Character.Duncan;
				dialogueBossEnd[16].text = "¡Sí!";
				dialogueBossEnd[16].character = Dialogue.Character.Katy;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				dialogueBossEnd[0].text = "いったいロボッ トになにがおきているんだ？";
				dialogueBossEnd[0].character = Dialogue.Character.Duncan;
				dialogueBossEnd[1].text = "いけない！ ロボットの 中にエイリアンがいるわ！";
				dialogueBossEnd[1].character = Dialogue.Character.Katy;
				dialogueBossEnd[2].text = "もういい加減にしろよ！";
				dialogueBossEnd[2].character = Dialogue.Character.Duncan;
				dialogueBossEnd[3].text = "やめたまえ、 もう戦いたくはない！";
				dialogueBossEnd[3].character = Dialogue.Character.King;
				dialogueBossEnd[4].text = "なんて事だ、 喋れるとは。。。 これは本当に興味深いの。";
				dialogueBossEnd[4].character = Dialogue.Character.Professor;
				dialogueBossEnd[5].text = "もちろん話せるとも！";
				dialogueBossEnd[5].character = Dialogue.Character.King;
				dialogueBossEnd[6].text = "貴方はいったい誰なの？ 何で私達の 惑星へ来たの？";
				dialogueBossEnd[6].character = Dialogue.Character.Katy;
				dialogueBossEnd[7].text = "俺の名前はムーンスター、 遠い惑星から来たのだ。 本当は貴方を攻撃 するつもりじゃなかったのだが。。。 頼みがあるのだ。";
				dialogueBossEnd[7].character = Dialogue.Character.King;
				dialogueBossEnd[8].text = "何が攻撃するつもりじゃなかったんだ、 俺たちを騙そうと しているな！？";
				dialogueBossEnd[8].character = Dialogue.Character.Duncan;
				dialogueBossEnd[9].text = "いやいや本当だ、信じてくれ。 実はこの惑星を征服するため、 ある 科学者が我らをクローンし、 自分自身の軍隊をつくるために我らを ここにつれてきたのだ。 だが協力しなかった結果、 俺はこのロボットに閉じ込められ、 一番 大切な娘を誘拐されてしまったのだ。";
				dialogueBossEnd[9].character = Dialogue.Character.King;
				dialogueBossEnd[10].text = "その悪党の科学者の名前は？";
				dialogueBossEnd[10].character = Dialogue.Character.Professor;
				dialogueBossEnd[11].text = "ゲラード\u3000エイチだ。 頼む、助けてくれ、 俺の娘が危ないんだ。";
				dialogueBossEnd[11].character = Dialogue.Character.King;
				dialogueBossEnd[12].text = "あのゲラード\u3000エイチ だと？！ これは絶対許せん！ 科学はこんな事の ために利用するもんではない！";
				dialogueBossEnd[12].character = Dialogue.Character.Professor;
				dialogueBossEnd[13].text = "まさかお父さんの知り合い？";
				dialogueBossEnd[13].character = Dialogue.Character.Katy;
				dialogueBossEnd[14].text = "そうじゃ、 ワシ達は大学時代、 友達でもありライバルでもあった。 あのロボットマニアックめ、 良くもこんな事を。。。";
				dialogueBossEnd[14].character = Dialogue.Character.Professor;
				dialogueBossEnd[15].text = "じゃあさっさと倒しに行こうぜ！";
				dialogueBossEnd[15].character = Dialogue.Character.Duncan;
				dialogueBossEnd[16].text = "そうね！";
				dialogueBossEnd[16].character = Dialogue.Character.Katy;
			}
			// The Hungarian override, exclusive with the two blocks above it.
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				dialogueBossEnd[0].text = "Mi a gond azzal a robottal?";
				dialogueBossEnd[0].character = Dialogue.Character.Duncan;
				dialogueBossEnd[1].text = "Ó ne! Egy másik is volt a robotban!";
				dialogueBossEnd[1].character = Dialogue.Character.Katy;
				dialogueBossEnd[2].text = "Elegem van már ebbõl...";
				dialogueBossEnd[2].character = Dialogue.Character.Duncan;
				dialogueBossEnd[3].text = "Ne, kérlek, nem akarok harcolni!";
				dialogueBossEnd[3].character = Dialogue.Character.King;
				dialogueBossEnd[4].text = "Ó! Te tudsz beszélni. Érdekes.";
				dialogueBossEnd[4].character = Dialogue.Character.Professor;
				dialogueBossEnd[5].text = "Persze, hogy tudok!";
				dialogueBossEnd[5].character = Dialogue.Character.King;
				dialogueBossEnd[6].text = "Ki vagy te? Mit keresel a bolygónkon?";
				dialogueBossEnd[6].character = Dialogue.Character.Katy;
				dialogueBossEnd[7].text = "Én Holdcsillag király vagyok, egy távoli galaxisból jöttem, sosem akartalak megtámadni. A segítségetekre van szükségem!";
				dialogueBossEnd[7].character = Dialogue.Character.King;
				dialogueBossEnd[8].text = "Nem akartál megtámadni? Biztosan csak át akarsz verni minket!";
				dialogueBossEnd[8].character = Dialogue.Character.Duncan;
				dialogueBossEnd[9].text = "Ne, kérlek, higgyetek nekem. Egy furcsa tudós hozott engem és a népemet erre a bolygóra azzal a céllal, hogy klónozzanak bennünket és saját hadsereget építsen, amivel leigázhatja a földet. Nem akartam együttmûködni vele, ezért bezárt ebbe a robotba, de ami a legrosszabb, a lányomat is elrabolták.";
				dialogueBossEnd[9].character = Dialogue.Character.King;
				dialogueBossEnd[10].text = "Hogy hívják ezt az õrült tudóst?";
				dialogueBossEnd[10].character = Dialogue.Character.Professor;
				dialogueBossEnd[11].text = "Gerald Honda professzor. Segítenetek kell nekem, a lányom veszélyben van.";
				dialogueBossEnd[11].character = Dialogue.Character.King;
				dialogueBossEnd[12].text = "Gerald Honda a bûnös?! Sosem bocsátok meg neki! A tudományt nem szabadna ilyen célokra használni.";
				dialogueBossEnd[12].character = Dialogue.Character.Professor;
				dialogueBossEnd[13].text = "Apa, ismered õt?";
				dialogueBossEnd[13].character = Dialogue.Character.Katy;
				dialogueBossEnd[14].text = "Csapattársak és ellenfelek voltunk az egyetemen, az a robotos õrült irigy rám.";
				dialogueBossEnd[14].character = Dialogue.Character.Professor;
				dialogueBossEnd[15].text = "Menjünk a laboratóriumába!";
				dialogueBossEnd[15].character = Dialogue.Character.Duncan;
				dialogueBossEnd[16].text = "Igen!";
				dialogueBossEnd[16].character = Dialogue.Character.Katy;
			}
			// The same hint text as in stages 1 and 2, rebuilt for this stage.
			advise1 = new Dialogue[1];
			for (int i = 0; i < advise1.Length; i++)
			{
				advise1[i] = new Dialogue();
			}
			advise1[0].text = "Press the red button to attack and the blue button to use the secondary weapons. If you keep the red button pressed you can make a special attack. Defeat the aliens to fill the rocket bar.";
			advise1[0].character = Dialogue.Character.Professor;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				advise1[0].text = "Pulsa el botón rojo para atacar y el azul para usar las armas secundarias. Si mantienes pulsado el botón rojo puedes hacer un ataque especial. Vence e a los extraterrestres para llenar la barra del cohete.";
				advise1[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				advise1[0].text = "操作方法攻 撃するためは赤いボタンを 押して下さい。 補助武器を 使用するためには 青いボタンを 押して下さい。 赤いボタンを 押し続けるとスペシャル 攻撃が可能です。 エイリアンを倒すとロケットバ ーがいっぱいになって来ます。";
				advise1[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				advise1[0].text = "Nyomd meg a piros gombot a támadáshoz és a kék gombot a másodlagos fegyverek használatához. Ha nyomva tartod a piros gombot, speciális támadást hajthatsz végre. Gyõzd le a földönkívülieket a rakétasáv feltöltéséhez.";
				advise1[0].character = Dialogue.Character.Professor;
			}
			// A one-line hint, the same in every stage block.
			advisebar1 = new Dialogue[1];
			for (int i = 0; i < advisebar1.Length; i++)
			{
				advisebar1[i] = new Dialogue();
			}
			advisebar1[0].text = "I left you a special weapon in the heliport. Shoot it as soon as you can.";
			advisebar1[0].character = Dialogue.Character.Professor;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				advisebar1[0].text = "Te he dejado un arma especial en el helipuerto. Dispárala tan pronto como puedas.";
				advisebar1[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				advisebar1[0].text = "スペシャル武器をヘリ ポートへおいてきたぞ！ 出来るだけ早く撃つのじゃ！";
				advisebar1[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				advisebar1[0].text = "Hagytam a számodra egy különleges fegyvert a leszállópályán. Lõdd ki, amilyen gyorsan csak tudod.";
				advisebar1[0].character = Dialogue.Character.Professor;
			}
			// A one-line hint, repeated with identical wording in each stage.
			advisebar2 = new Dialogue[1];
			for (int i = 0; i < advisebar2.Length; i++)
			{
				advisebar2[i] = new Dialogue();
			}
			advisebar2[0].text = "Well done. Now you have another rocket ready. Keep fighting.";
			advisebar2[0].character = Dialogue.Character.Professor;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				advisebar2[0].text = "¡Bien hecho! Ya tienes otro cohete preparado. Sigue así.";
				advisebar2[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				advisebar2[0].text = "良い調子じゃ！ ロケットの 準備ができてるぞ！ そのままいくのじゃ！";
				advisebar2[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				advisebar2[0].text = "Szép munka. Készen áll a következõ rakéta. Harcolj tovább.";
				advisebar2[0].character = Dialogue.Character.Professor;
			}
			// The closing hint; its text does not change from stage to stage.
			advisebar3 = new Dialogue[1];
			for (int i = 0; i < advisebar3.Length; i++)
			{
				advisebar3[i] = new Dialogue();
			}
			advisebar3[0].text = "Now you have the last rocket ready. The UFO is about to fall.";
			advisebar3[0].character = Dialogue.Character.Professor;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				advisebar3[0].text = "Ya tienes el último cohete listo. El platillo volante está a punto de caer.";
				advisebar3[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				advisebar3[0].text = "最後のロケットの 準備ができたようじゃ。 もうすぐUFOが落ちるぞ！";
				advisebar3[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				advisebar3[0].text = "Készen áll az utolsó rakéta. Az UFÓ már majdnem lezuhant.";
				advisebar3[0].character = Dialogue.Character.Professor;
			}
			// Eight non-zero positions, summing to 100.0: 4.88 + 4.88 + 9.76 + 9.76 + 24.39 +
			// 14.63 + 15.85 + 15.85. Position 4 carries the most at 24.39. This is the first bar-0
			// enemy table where position 5 is above zero.
			enemiesBar0 = (UnityScript.Lang.Array)new[] { 4.88f, 4.88f, 9.76f, 9.76f, 24.39f, 14.63f, 0f, 15.85f, 15.85f, 0f };
			// Bar 1 gives position 6 a value above zero (13.33) for the first time in this stage.
			// The nine non-zero entries sum to 100.0.
			enemiesBar1 = (UnityScript.Lang.Array)new[] { 4.44f, 4.44f, 4.44f, 8.89f, 15.56f, 15.56f, 13.33f, 16.67f, 16.67f, 0f };
			// This is the same as the survival enemy table chosen when unlockStages is 3. It is
			// the only per-bar enemy table outside stage 4 with a value above zero at position 9.
			enemiesBar2 = (UnityScript.Lang.Array)new[] { 2.44f, 2.44f, 2.44f, 7.32f, 17.07f, 17.07f, 14.63f, 13.41f, 18.29f, 4.8f };
			Instance.enemiesFrecuenciesPerBar = (UnityScript.Lang.Array)new[] { enemiesBar0, enemiesBar1, enemiesBar2 };
			// This table matches stage 2's itemsBar2 entry for entry.
			itemsBar0 = (UnityScript.Lang.Array)new[] { 10.77f, 12.31f, 13.85f, 9.23f, 7.69f, 6.15f, 4.62f, 3.08f, 4.62f, 6.15f, 4.62f, 3.08f, 4.62f, 3.08f, 0, 3.08f };
			// Positions 2 and 3 share the top value, 10.96. Position 0 drops to 8.22.
			itemsBar1 = (UnityScript.Lang.Array)new[] { 8.22f, 9.59f, 10.96f, 10.96f, 9.59f, 8.22f, 6.85f, 4.11f, 5.48f, 5.48f, 4.11f, 2.74f, 4.11f, 2.74f, 0, 2.74f };
			// Stage 4's itemsBar0 reuses this table, entry for entry.
			itemsBar2 = (UnityScript.Lang.Array)new[] { 6.76f, 8.11f, 12.16f, 10.81f, 9.46f, 8.11f, 6.76f, 4.05f, 6.76f, 5.41f, 4.05f, 4.05f, 4.05f, 2.7f, 0, 2.7f };
			Instance.itemsFrecuenciesPerBar = (UnityScript.Lang.Array)new[] { itemsBar0, itemsBar1, itemsBar2 };
			// Every value here is a whole number, and the thirteen non-zero entries sum to exactly
			// 100. Positions 3 and 7 carry the most, at 16 each. Positions 0, 1, 5 and 9 are zero.
			weaponsBar0 = (UnityScript.Lang.Array)new[] { 0f, 0f, 2f, 16f, 2f, 0f, 4f, 16f, 4f, 0f, 2f, 12f, 2f, 0f, 10f, 10f, 10f, 10f };
			// Position 11 rises to 15.38, level with position 3. Position 8 grows from 4 to 7.69.
			weaponsBar1 = (UnityScript.Lang.Array)new[] { 0f, 0f, 1.92f, 15.38f, 1.92f, 0f, 1.92f, 11.54f, 7.69f, 0f, 1.92f, 15.38f, 3.85f, 0f, 9.62f, 9.62f, 9.62f, 9.62f };
			// Bar 2 gives positions 9 (0.93) and 13 (1.87) values above zero; both are 0 in bars 0
			// and 1. Position 11 carries the most at 14.95.
			weaponsBar2 = (UnityScript.Lang.Array)new[] { 0f, 0f, 1.87f, 13.08f, 3.74f, 0f, 0f, 9.35f, 9.35f, 0.93f, 0f, 14.95f, 7.48f, 1.87f, 9.35f, 9.35f, 9.35f, 9.35f };
			Instance.weaponsFrecuenciesPerBar = (UnityScript.Lang.Array)new[] { weaponsBar0, weaponsBar1, weaponsBar2 };
			// The same 5, 6, 8 as stages 2 and 4. The array must already hold three slots.
			specialSpawnInBarNumber[0] = 5;
			specialSpawnInBarNumber[1] = 6;
			specialSpawnInBarNumber[2] = 8;
			// The caps rise 570, 650, 700, a total of 1920. The step from bar 0 to bar 1 (80) is
			// larger than the step from bar 1 to bar 2 (50).
			rocketBarMaxPointsNumber[0] = 570;
			rocketBarMaxPointsNumber[1] = 650;
			rocketBarMaxPointsNumber[2] = 700;
		}
		// The stage 4 block, the last one checked. No block handles a stage above 4, so such a
		// value leaves all these fields untouched.
		if (stage == 4)
		{
			// Nine intro lines, indexes 0 to 8. Several speaker values appear here that stages 1
			// and 2 never use; they have to exist in Dialogue.Character for this to compile.
			dialogueIntro = new Dialogue[9];
			for (int i = 0; i < dialogueIntro.Length; i++)
			{
				dialogueIntro[i] = new Dialogue();
			}
			// The English base lines for stage 4's intro.
			dialogueIntro[0].text = "Look at what he did to my poor little daughter. Celeste! Celeste! Wake up!";
			dialogueIntro[0].character = Dialogue.Character.King;
			dialogueIntro[1].text = "That's your daughter? She doesn't look like you at all.";
			dialogueIntro[1].character = Dialogue.Character.Duncan;
			dialogueIntro[2].text = "Celeste came to our planet when she was just a baby. She doesn't know it, but she is adopted.";
			dialogueIntro[2].character = Dialogue.Character.King;
			dialogueIntro[3].text = "Damn you King Moonstar! She can't hear you. HAHAHA! I use her as an energy source for my experiments! HAHAHAHA! She has great power!";
			dialogueIntro[3].character = Dialogue.Character.Gerald;
			dialogueIntro[4].text = "You are evil! Let her go!";
			dialogueIntro[4].character = Dialogue.Character.Katy;
			dialogueIntro[5].text = "You've always been an idiot, but I never thought you would go so far as to do something like this...";
			dialogueIntro[5].character = Dialogue.Character.Professor;
			dialogueIntro[6].text = "Shut up, astronomer! With my army of clones I'll become the master of the world and the universe! HAHAHAHA!";
			dialogueIntro[6].character = Dialogue.Character.Gerald;
			dialogueIntro[7].text = "And I thought your father was the mad Scientist. This guy is a hundred times worse.";
			dialogueIntro[7].character = Dialogue.Character.Duncan;
			dialogueIntro[8].text = "Now, get out of my lab!";
			dialogueIntro[8].character = Dialogue.Character.Gerald;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				dialogueIntro[0].text = "Mirad lo que le ha hecho a mi pequeña. ¡Celeste! ¡Despierta Celeste!";
				dialogueIntro[0].character = Dialogue.Character.King;
				dialogueIntro[1].text = "¿Esa es tu hija? Si no os parecéis en nada.";
				dialogueIntro[1].character = Dialogue.Character.Duncan;
				dialogueIntro[2].text = "Celeste llego a nuestro planeta cuando solo era un bebé, ella no sabe que es adoptada.";
				dialogueIntro[2].character = Dialogue.Character.King;
				dialogueIntro[3].text = "¡Maldito Rey Moonstar!, la niña no puede oírte. JAJAJA ahora la uso como fuente de energía para mis experimentos, ¡tiene un gran poder!";
				dialogueIntro[3].character = Dialogue.Character.Gerald;
				dialogueIntro[4].text = "Eres un malvado, ¡déjala en paz!";
				dialogueIntro[4].character = Dialogue.Character.Katy;
				dialogueIntro[5].text = "Siempre has sido un idiota, pero pensar que llegarías a hacer algo así...";
				dialogueIntro[5].character = Dialogue.Character.Professor;
				dialogueIntro[6].text = "Cállate astrónomo de pacotilla. Con mi ejército de clones seré el dueño del mundo y del universo. ¡JAJAJA!";
				dialogueIntro[6].character = Dialogue.Character.Gerald;
				dialogueIntro[7].text = "Y yo que pensaba que tu padre estaba chiflado. Este es cien veces peor.";
				dialogueIntro[7].character = Dialogue.Character.Duncan;
				dialogueIntro[8].text = "Y ahora ¡¡largo de mi laboratorio!!";
				dialogueIntro[8].character = Dialogue.Character.Gerald;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				dialogueIntro[0].text = "俺の娘になんて事を。。。 セレステ！起きてくれ！";
				dialogueIntro[0].character = Dialogue.Character.King;
				dialogueIntro[1].text = "彼女は貴方の娘なのか？ 全然似てないじゃないか！";
				dialogueIntro[1].character = Dialogue.Character.Duncan;
				dialogueIntro[2].text = "セレステは赤ん坊の 時に我々の 惑星へ来たのだ。 彼女は知らないがな。";
				dialogueIntro[2].character = Dialogue.Character.King;
				dialogueIntro[3].text = "ムーンスターキングめ！ 彼女はお前の 言う事なんか聞こえやしないぞ！ ワハハハハ！ 彼女の エネルギーを使えば、 俺様の研究のために役立つ！";
				dialogueIntro[3].character = Dialogue.Character.Gerald;
				dialogueIntro[4].text = "この悪者め。。。！";
				dialogueIntro[4].character = Dialogue.Character.Katy;
				dialogueIntro[5].text = "いつもお前がバカだと 思っていたが、 これほどとはな。。。";
				dialogueIntro[5].character = Dialogue.Character.Professor;
				dialogueIntro[6].text = "黙れ！ へんてこ科学者め！ 俺様がつくったクローンでこの世界、 いや、 惑星の王となるのだ！ ワハハハハ！";
				dialogueIntro[6].character = Dialogue.Character.Gerald;
				dialogueIntro[7].text = "君のお父さんが変人だなん てもう過去の話しだな。。。 こいつのほうが最悪だ。";
				dialogueIntro[7].character = Dialogue.Character.Duncan;
				dialogueIntro[8].text = "さて、 俺様の研究室から出 て行ってもらおうか。。。！";
				dialogueIntro[8].character = Dialogue.Character.Gerald;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				dialogueIntro[0].text = "Nézd mit tett a kislányommal. Celeste! Celeste! Ébredj!!";
				dialogueIntro[0].character = Dialogue.Character.King;
				dialogueIntro[1].text = "Õ a lányod? Egyáltalán nem hasonlít rád.";
				dialogueIntro[1].character = Dialogue.Character.Duncan;
				dialogueIntro[2].text = "Celeste kisgyerekként érkezett a bolygónkra, nem tud róla, hogy örökbefogadtuk.";
				dialogueIntro[2].character = Dialogue.Character.King;
				dialogueIntro[3].text = "Átkozott Holdcsillag király! Nem hall téged. HAHAHA, õt használom energiaként a kísérleteimhez, nagyszerû erõvel rendelkezik!";
				dialogueIntro[3].character = Dialogue.Character.Gerald;
				dialogueIntro[4].text = "Te gonosz vagy, hagyd õt békén!";
				dialogueIntro[4].character = Dialogue.Character.Katy;
				dialogueIntro[5].text = "Mindig is idióta voltál, de sosem gondoltam volna, hogy képes lennél ilyesmire...";
				dialogueIntro[5].character = Dialogue.Character.Professor;
				dialogueIntro[6].text = "Csöndet, csillagász! Klónhadseregemmel én leszek a világ és az univerzum ura! HAHAHA!";
				dialogueIntro[6].character = Dialogue.Character.Gerald;
				dialogueIntro[7].text = "És még én hittem azt, hogy az édesapád õrült. Ez a fickó százszor rosszabb.";
				dialogueIntro[7].character = Dialogue.Character.Duncan;
				dialogueIntro[8].text = "Most pedig tûnés a laboratóriumomból!!";
				dialogueIntro[8].character = Dialogue.Character.Gerald;
			}
			// Three lines, indexes 0 to 2, the shortest boss-start conversation in this method.
			dialogueBossStart = new Dialogue[3];
			for (int i = 0; i < dialogueBossStart.Length; i++)
			{
				dialogueBossStart[i] = new Dialogue();
			}
			// The English base lines. Indexes 0 and 2 share a speaker.
			dialogueBossStart[0].text = "Stupid kids! My clones, my precious clones! I will never forgive you!";
			dialogueBossStart[0].character = Dialogue.Character.Gerald;
			dialogueBossStart[1].text = "Celeste honey, wake up, the mad professor will not bother us more.";
			dialogueBossStart[1].character = Dialogue.Character.King;
			dialogueBossStart[2].text = "You thought it would be so easy to defeat me? HAHAHAHA!";
			dialogueBossStart[2].character = Dialogue.Character.Gerald;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				dialogueBossStart[0].text = "¡Malditos críos! ¡Mis clones, mis preciados clones! No os perdonare jamás.";
				dialogueBossStart[0].character = Dialogue.Character.Gerald;
				dialogueBossStart[1].text = "Celeste pequeña, despierta, ese profesor chiflado no volverá a molestarnos nunca más.";
				dialogueBossStart[1].character = Dialogue.Character.King;
				dialogueBossStart[2].text = "¿Pensabais que iba a ser tan fácil vencerme? ¡JAJAJAJA!";
				dialogueBossStart[2].character = Dialogue.Character.Gerald;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				dialogueBossStart[0].text = "クローンが！ 俺様の大事なクローンが！ こんな事絶対許さないからな！";
				dialogueBossStart[0].character = Dialogue.Character.Gerald;
				dialogueBossStart[1].text = "セレステ、 起きてくれ。 安心したまえ、 あの悪党科学者はもう 邪魔はしないだろう。";
				dialogueBossStart[1].character = Dialogue.Character.King;
				dialogueBossStart[2].text = "俺様をそんな 簡単に倒せると思ったか！ ワハハハハ！";
				dialogueBossStart[2].character = Dialogue.Character.Gerald;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				dialogueBossStart[0].text = "Buta kölykök! A klónjaim, az én kis drága klónjaim! Soha nem bocsátok meg nektek!";
				dialogueBossStart[0].character = Dialogue.Character.Gerald;
				dialogueBossStart[1].text = "Celeste édes, ébredj, az õrült professzor többé már nem zargat minket.";
				dialogueBossStart[1].character = Dialogue.Character.King;
				dialogueBossStart[2].text = "Azt hittétek ilyen könnyû legyõzni engem? HAHAHAHA!";
				dialogueBossStart[2].character = Dialogue.Character.Gerald;
			}
			// Eleven lines, indexes 0 to 10. This is the only conversation that uses
			// Dialogue.Character.Princess, at indexes 3, 5 and 7.
			dialogueBossEnd = new Dialogue[11];
			for (int i = 0; i < dialogueBossEnd.Length; i++)
			{
				dialogueBossEnd[i] = new Dialogue();
			}
			// The English base lines; the three translated blocks below replace all eleven.
			dialogueBossEnd[0].text = "I promise you this will not end here, I will return!";
			dialogueBossEnd[0].character = Dialogue.Character.Gerald;
			dialogueBossEnd[1].text = "Haha. Get lost. You were never a match for us.";
			dialogueBossEnd[1].character = Dialogue.Character.Professor;
			dialogueBossEnd[2].text = "It's all over? There are no more robots?";
			dialogueBossEnd[2].character = Dialogue.Character.Duncan;
			dialogueBossEnd[3].text = "Dad!";
			dialogueBossEnd[3].character = Dialogue.Character.Princess;
			dialogueBossEnd[4].text = "My little girl! You have finally awakened. Are you okay?";
			dialogueBossEnd[4].character = Dialogue.Character.King;
			dialogueBossEnd[5].text = "I'm fine dad. Please do not cry.";
			dialogueBossEnd[5].character = Dialogue.Character.Princess;
			dialogueBossEnd[6].text = "These good people have saved us.";
			dialogueBossEnd[6].character = Dialogue.Character.King;
			dialogueBossEnd[7].text = "Many thanks to all! I will never forget what you have done for us! At last we can return to our planet and live in peace!";
			dialogueBossEnd[7].character = Dialogue.Character.Princess;
			dialogueBossEnd[8].text = "Our pleasure. I hope you have a safe trip back home!";
			dialogueBossEnd[8].character = Dialogue.Character.Duncan;
			dialogueBossEnd[9].text = "Take care!";
			dialogueBossEnd[9].character = Dialogue.Character.Professor;
			dialogueBossEnd[10].text = "Farewell!";
			dialogueBossEnd[10].character = Dialogue.Character.Katy;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				dialogueBossEnd[0].text = "Esto no quedará así, ¡¡volveré!!";
				dialogueBossEnd[0].character = Dialogue.Character.Gerald;
				dialogueBossEnd[1].text = "Vete de aquí, nunca fuiste rival para nosotros.";
				dialogueBossEnd[1].character = Dialogue.Character.Professor;
				dialogueBossEnd[2].text = "¿De verdad ha terminado todo? ¿Ya no hay más robots?";
				dialogueBossEnd[2].character = Dialogue.Character.Duncan;
				dialogueBossEnd[3].text = "¡Papá!";
				dialogueBossEnd[3].character = Dialogue.Character.Princess;
				dialogueBossEnd[4].text = "Mi pequeña. ¡Por fin has despertado! ¿Estás bien?";
				dialogueBossEnd[4].character = Dialogue.Character.King;
				dialogueBossEnd[5].text = "Estoy bien papá, no llores por favor.";
				dialogueBossEnd[5].character = Dialogue.Character.Princess;
				dialogueBossEnd[6].text = "Han sido estas buenas personas quienes nos han salvado.";
				dialogueBossEnd[6].character = Dialogue.Character.King;
				dialogueBossEnd[7].text = "Muchísimas gracias a todos. Nunca olvidaré lo que habéis hecho por nosotros. Por fin podremos volver a nuestro planeta y vivir en paz.";
				dialogueBossEnd[7].character = Dialogue.Character.Princess;
				dialogueBossEnd[8].text = "Ha sido un placer. Espero que tengáis un buen viaje de vuelta a casa.";
				dialogueBossEnd[8].character = Dialogue.Character.Duncan;
				dialogueBossEnd[9].text = "¡Cuidaros mucho!";
				dialogueBossEnd[9].character = Dialogue.Character.Professor;
				dialogueBossEnd[10].text = "¡Hasta pronto!";
				dialogueBossEnd[10].character = Dialogue.Character.Katy;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				dialogueBossEnd[0].text = "いつか決着をつけてやる、 待ってろ！！ ";
				dialogueBossEnd[0].character = Dialogue.Character.Gerald;
				dialogueBossEnd[1].text = "ホッホッホッ、 逃げるが良いわい、 ワシらに勝とうなんて百年早いわ。";
				dialogueBossEnd[1].character = Dialogue.Character.Professor;
				dialogueBossEnd[2].text = "ほ。。。 本当に終わったのか？ ロボットもいないのか？";
				dialogueBossEnd[2].character = Dialogue.Character.Duncan;
				dialogueBossEnd[3].text = "父上！";
				dialogueBossEnd[3].character = Dialogue.Character.Princess;
				dialogueBossEnd[4].text = "なんと、 起きたのか！ 大丈夫か？";
				dialogueBossEnd[4].character = Dialogue.Character.King;
				dialogueBossEnd[5].text = "父上、 大丈夫よ、 だから泣かないで下さい。";
				dialogueBossEnd[5].character = Dialogue.Character.Princess;
				dialogueBossEnd[6].text = "見よ！ この愉快な人 達が私達を 救うってくれたのだ！！";
				dialogueBossEnd[6].character = Dialogue.Character.King;
				dialogueBossEnd[7].text = "皆様ありがとうございました！！ この恩は決して忘れません。 やっと私達は惑星へ戻って 平和に暮らすことが出来ます！";
				dialogueBossEnd[7].character = Dialogue.Character.Princess;
				dialogueBossEnd[8].text = "気をつけて帰れよ！";
				dialogueBossEnd[8].character = Dialogue.Character.Duncan;
				dialogueBossEnd[9].text = "お元気でね！";
				dialogueBossEnd[9].character = Dialogue.Character.Professor;
				dialogueBossEnd[10].text = "さよなら！";
				dialogueBossEnd[10].character = Dialogue.Character.Katy;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				dialogueBossEnd[0].text = "Megígérem, hogy ennek itt még nincs vége, vissza fogok térni!!";
				dialogueBossEnd[0].character = Dialogue.Character.Gerald;
				dialogueBossEnd[1].text = "HAHA. Menj innen, sosem jelentettél számunkra kihívást.";
				dialogueBossEnd[1].character = Dialogue.Character.Professor;
				dialogueBossEnd[2].text = "Vége van? Nincsen több robot?";
				dialogueBossEnd[2].character = Dialogue.Character.Duncan;
				dialogueBossEnd[3].text = "Apu!";
				dialogueBossEnd[3].character = Dialogue.Character.Princess;
				dialogueBossEnd[4].text = "Az én kislányom! Végre felébredtél. Jól vagy?";
				dialogueBossEnd[4].character = Dialogue.Character.King;
				dialogueBossEnd[5].text = "Jól vagyok apu, kérlek ne sírj.";
				dialogueBossEnd[5].character = Dialogue.Character.Princess;
				dialogueBossEnd[6].text = "Ezek a kedves emberek megmentettek minket.";
				dialogueBossEnd[6].character = Dialogue.Character.King;
				dialogueBossEnd[7].text = "Hálás köszönetem mindkettõtöknek! Sosem felejtem el, amit értünk tettetek! Most már visszatérhetünk a bolygónkra és békében élhetünk!";
				dialogueBossEnd[7].character = Dialogue.Character.Princess;
				dialogueBossEnd[8].text = "Örültem. Reméltem biztonságban hazaérsz!";
				dialogueBossEnd[8].character = Dialogue.Character.Duncan;
				dialogueBossEnd[9].text = "Vigyázz magadra!!";
				dialogueBossEnd[9].character = Dialogue.Character.Professor;
				dialogueBossEnd[10].text = "Ég veled!!";
				dialogueBossEnd[10].character = Dialogue.Character.Katy;
			}
			// The same hint as in every stage, built once more for stage 4.
			advise1 = new Dialogue[1];
			for (int i = 0; i < advise1.Length; i++)
			{
				advise1[i] = new Dialogue();
			}
			advise1[0].text = "Press the red button to attack and the blue button to use the secondary weapons. If you keep the red button pressed you can make a special attack. Defeat the aliens to fill the rocket bar.";
			advise1[0].character = Dialogue.Character.Professor;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				advise1[0].text = "Pulsa el botón rojo para atacar y el azul para usar las armas secundarias. Si mantienes pulsado el botón rojo puedes hacer un ataque especial. Vence e a los extraterrestres para llenar la barra del cohete.";
				advise1[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				advise1[0].text = "操作方法攻 撃するためは赤いボタンを 押して下さい。 補助武器を 使用するためには 青いボタンを 押して下さい。 赤いボタンを 押し続けるとスペシャル 攻撃が可能です。 エイリアンを倒すとロケットバ ーがいっぱいになって来ます。";
				advise1[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				advise1[0].text = "Nyomd meg a piros gombot a támadáshoz és a kék gombot a másodlagos fegyverek használatához. Ha nyomva tartod a piros gombot, speciális támadást hajthatsz végre. Gyõzd le a földönkívülieket a rakétasáv feltöltéséhez.";
				advise1[0].character = Dialogue.Character.Professor;
			}
			// A one-line hint; its wording matches the other three stages.
			advisebar1 = new Dialogue[1];
			for (int i = 0; i < advisebar1.Length; i++)
			{
				advisebar1[i] = new Dialogue();
			}
			advisebar1[0].text = "I left you a special weapon in the heliport. Shoot it as soon as you can.";
			advisebar1[0].character = Dialogue.Character.Professor;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				advisebar1[0].text = "Te he dejado un arma especial en el helipuerto. Dispárala tan pronto como puedas.";
				advisebar1[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				advisebar1[0].text = "スペシャル武器をヘリ ポートへおいてきたぞ！ 出来るだけ早く撃つのじゃ！";
				advisebar1[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				advisebar1[0].text = "Hagytam a számodra egy különleges fegyvert a leszállópályán. Lõdd ki, amilyen gyorsan csak tudod.";
				advisebar1[0].character = Dialogue.Character.Professor;
			}
			// A one-line hint, identical to the other stage blocks.
			advisebar2 = new Dialogue[1];
			for (int i = 0; i < advisebar2.Length; i++)
			{
				advisebar2[i] = new Dialogue();
			}
			advisebar2[0].text = "Well done. Now you have another rocket ready. Keep fighting.";
			advisebar2[0].character = Dialogue.Character.Professor;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				advisebar2[0].text = "¡Bien hecho! Ya tienes otro cohete preparado. Sigue así.";
				advisebar2[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				advisebar2[0].text = "良い調子じゃ！ ロケットの 準備ができてるぞ！ そのままいくのじゃ！";
				advisebar2[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				advisebar2[0].text = "Szép munka. Készen áll a következõ rakéta. Harcolj tovább.";
				advisebar2[0].character = Dialogue.Character.Professor;
			}
			// The last hint of the last stage block.
			advisebar3 = new Dialogue[1];
			for (int i = 0; i < advisebar3.Length; i++)
			{
				advisebar3[i] = new Dialogue();
			}
			advisebar3[0].text = "Now you have the last rocket ready. The UFO is about to fall.";
			advisebar3[0].character = Dialogue.Character.Professor;
			if (Application.systemLanguage == SystemLanguage.Spanish)
			{
				advisebar3[0].text = "Ya tienes el último cohete listo. El platillo volante está a punto de caer.";
				advisebar3[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				advisebar3[0].text = "最後のロケットの 準備ができたようじゃ。 もうすぐUFOが落ちるぞ！";
				advisebar3[0].character = Dialogue.Character.Professor;
			}
			if (Application.systemLanguage == SystemLanguage.Hungarian)
			{
				advisebar3[0].text = "Készen áll az utolsó rakéta. Az UFÓ már majdnem lezuhant.";
				advisebar3[0].character = Dialogue.Character.Professor;
			}
			// All ten positions are above zero here, unlike every earlier bar-0 table. The sum is
			// 100.0: three entries of 3.23, then 6.45, 16.13, two entries of 19.35, 3.23, and two
			// entries of 12.9. Position 7 drops to 3.23, where earlier stages give it 15 or more.
			enemiesBar0 = (UnityScript.Lang.Array)new[] { 3.23f, 3.23f, 3.23f, 6.45f, 16.13f, 19.35f, 19.35f, 3.23f, 12.9f, 12.9f };
			// Positions 5 and 6 rise to 20.51 each and carry the most in this bar.
			enemiesBar1 = (UnityScript.Lang.Array)new[] { 2.56f, 2.56f, 2.56f, 5.13f, 12.82f, 20.51f, 20.51f, 2.56f, 15.38f, 15.38f };
			// Bar 2 gives positions 5, 6 and 8 the same 17.65, and position 9 a slightly lower
			// 17.6.
			enemiesBar2 = (UnityScript.Lang.Array)new[] { 2.94f, 2.94f, 2.94f, 5.88f, 11.76f, 17.65f, 17.65f, 2.94f, 17.65f, 17.6f };
			Instance.enemiesFrecuenciesPerBar = (UnityScript.Lang.Array)new[] { enemiesBar0, enemiesBar1, enemiesBar2 };
			// This table matches stage 3's itemsBar2 entry for entry.
			itemsBar0 = (UnityScript.Lang.Array)new[] { 6.76f, 8.11f, 12.16f, 10.81f, 9.46f, 8.11f, 6.76f, 4.05f, 6.76f, 5.41f, 4.05f, 4.05f, 4.05f, 2.7f, 0, 2.7f };
			// The weight shifts toward the middle positions: position 5 carries the most at 10.67,
			// while position 0 drops to 4.
			itemsBar1 = (UnityScript.Lang.Array)new[] { 4f, 6.67f, 8f, 8f, 9.33f, 10.67f, 9.33f, 8f, 6.67f, 5.33f, 5.33f, 4f, 4f, 2.67f, 0, 4f };
			// Position 6 carries the most in bar 2, at 11.11. Position 14 is still 0.
			itemsBar2 = (UnityScript.Lang.Array)new[] { 4.17f, 5.56f, 6.94f, 6.94f, 8.33f, 8.33f, 11.11f, 9.72f, 6.94f, 5.56f, 5.56f, 5.56f, 4.17f, 2.78f, 0, 4.17f };
			Instance.itemsFrecuenciesPerBar = (UnityScript.Lang.Array)new[] { itemsBar0, itemsBar1, itemsBar2 };
			// Thirteen non-zero positions, summing to 99.99. Position 13 carries the most at
			// 12.28. It is above zero in every bar of this stage.
			weaponsBar0 = (UnityScript.Lang.Array)new[] { 0f, 0f, 1.75f, 8.77f, 8.77f, 0f, 0f, 3.51f, 8.77f, 3.51f, 0f, 7.02f, 10.53f, 12.28f, 8.77f, 8.77f, 8.77f, 8.77f };
			// Position 4 rises from 8.77 to 14.29, level with position 13.
			weaponsBar1 = (UnityScript.Lang.Array)new[] { 0f, 0f, 1.79f, 3.57f, 14.29f, 0f, 0f, 3.57f, 7.14f, 5.36f, 0f, 5.36f, 8.93f, 14.29f, 8.93f, 8.93f, 8.93f, 8.93f };
			// Position 4 reaches 19.57 and position 13 reaches 17.39, the two largest values.
			// Positions 14 to 17 keep the same 8.7 each.
			weaponsBar2 = (UnityScript.Lang.Array)new[] { 0f, 0f, 2.17f, 2.17f, 19.57f, 0f, 0f, 2.17f, 4.35f, 10.87f, 0f, 2.17f, 4.35f, 17.39f, 8.7f, 8.7f, 8.7f, 8.7f };
			Instance.weaponsFrecuenciesPerBar = (UnityScript.Lang.Array)new[] { weaponsBar0, weaponsBar1, weaponsBar2 };
			// The same 5, 6, 8 as stages 2 and 3.
			specialSpawnInBarNumber[0] = 5;
			specialSpawnInBarNumber[1] = 6;
			specialSpawnInBarNumber[2] = 8;
			// The highest caps in this method: 750, 850, 900, a total of 2500. That is more than
			// three times stage 1's total of 700.
			rocketBarMaxPointsNumber[0] = 750;
			rocketBarMaxPointsNumber[1] = 850;
			rocketBarMaxPointsNumber[2] = 900;
		}
		// This runs for every stage value, even one outside 1 to 4. GetComponent returns null when
		// the GameObject has no AudioSource, and the cast lets null through, so audioSource may be
		// null afterwards.
		audioSource = (AudioSource)GetComponent(typeof(AudioSource));
		// This is the last step of Awake. It runs after the stage tables, dialogue and audio
		// lookup are all in place, and it runs whatever value `stage` has.
		GetWaypoints();
	}
}
