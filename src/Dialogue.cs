/*
 * A static, screen-wide dialogue overlay for Unity's immediate-mode GUI that shows one dialogue at
 * a time. Each show, Prompt and setObjective method fills the shared static fields (text, answer
 * lists, styles and textures loaded with Resources.Load) and sets `showing` to a mode number.
 * OnGUI then draws whichever mode is set whenever it runs. Buttons drawn there, and moveLeft and
 * moveRight, change `currentString`, `showing` and `isShowing`, and they set result flags such as
 * `okPressed`, `answeredQuestion` and `choice`, which other code can read to learn how the
 * dialogue ended. Because every field is static, a new show call overwrites the dialogue before
 * it, and a show method must run before OnGUI draws its mode, since the drawing code dereferences
 * the textures and arrays that method set.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Dialogue : MonoBehaviour {
	/// <summary>
	/// Box size for modes 4 and 5; OnGUI shrinks these values in place when the box would pass the
	/// screen edge, so the smaller size sticks for later dialogues.
	/// </summary>
	public static int boxWidth = 640;
	public static int boxHeight = 640;
	/// <summary>
	/// -1 means "not placed yet": the next OnGUI pass centres the box and stores the result, so
	/// later dialogues reuse that position unless setPosition puts -1 back.
	/// </summary>
	public static int bX = -1;
	public static int bY = -1;
	/// <summary>
	/// Set true by most show methods and cleared by the closing buttons; showQuestion also reads it
	/// to decide whether to wipe the quiz progress.
	/// </summary>
	public static bool isShowing;
	/// <summary>
	/// Mode selector read by OnGUI: 0 draws no dialogue, 1 paged message, 2 quiz, 4 choice buttons,
	/// 5 basic message, 6 and 7 prompts, 8 message with picture, 9 reward feedback; any other value
	/// also draws nothing but the objective.
	/// </summary>
	public static int showing = 0;
	public static GUIStyle guiStyle;
	
	//set to true if the dialogue can be skipped and next strings can be load by player
	public static bool controllable;
	/// <summary>
	/// Index of the last page in arrayList (length minus one); an empty list gives -1, and then
	/// moveRight neither advances nor closes.
	/// </summary>
	public static int maxLength;
	/// <summary>
	/// Lowest page the back button and moveLeft allow; it is not assigned in this class, so it
	/// stays 0 unless set elsewhere.
	/// </summary>
	public static int strMinLength;
	
	//display string
	public static UnityScript.Lang.Array arrayList;
	/// <summary>
	/// Only moveRight at the last page resets this to 0; the other ways of closing leave it
	/// unchanged for the next dialogue.
	/// </summary>
	public static int currentString;	//current index of display string
	
	/// <summary>
	/// Index, 0 to 3, of the correct quiz answer; OnGUI compares the clicked row with it.
	/// </summary>
	public static int answer;
	public static Texture mainImage;
	public static Texture buttonImage;
	/// <summary>
	/// Row indices already marked wrong, stored as boxed ints in a UnityScript Array, which is why
	/// OnGUI compares them with object.Equals.
	/// </summary>
	public static UnityScript.Lang.Array incorrectChoices = new UnityScript.Lang.Array();
	
	public static string question;
	public static bool keyPressed;
	public static GUIStyle quizStyle;
	public static bool correctAnswer;
	
	public static string str;
	public static Vector2 ScrollView;
	/// <summary>
	/// One-based number of the button picked in mode 4, so 0 can mean no pick; showChoices does not
	/// clear it, so an old value remains until a new pick.
	/// </summary>
	public static int choice;
	public static object returnVar;
	/// <summary>
	/// Set when a basic message, a picture message or a feedback panel is closed, or when a paged
	/// message finishes; in this class only init clears it.
	/// </summary>
	public static bool okPressed;
	/// <summary>
	/// Set when the player leaves a correctly answered quiz; nothing in this class clears it.
	/// </summary>
	public static bool answeredQuestion;
	public static string speaker;

	public static Texture mBackground;					// box that contains text in dialogue
	public static GUIStyle messageStyle;
	public static GUIStyle nameStyle;
	public static GUIStyle noBGStyle;
	public static GUIStyle questionStyle;
	public static GUIStyle answersStyle;
	public static GUIStyle incorrectStyle;
	public static GUIStyle correctStyle;
	public static GUIStyle objectiveStyle;
	public static GUIStyle feedbackStyle;
	public static GUIStyle feedbackPointsStyle;
	public static GUIStyle tutStyle;
	public static GUIStyle overflowStyle;
	public static GUIStyle messageTextStyle;
	// public style end
	
	public static Texture okButton;
	public static Texture backButton;
	public static Texture nextButton;
	public static Texture correctButton;
	public static Texture incorrectButton;
	public static Texture promptBox;
	public static Texture continueButton;

	public static string dName;
	/// <summary>
	/// Quiz state: 0 means no feedback yet, 1 means at least one wrong pick is shown, and 2 means
	/// the right answer was found and the row buttons are locked.
	/// </summary>
	public static int quizFeedback;

	public static Texture tutTex;
	public static string objText;

	public static string feedbackString;
	public static int pointsEarned;
	public static int moneyEarned;
	public static Texture communityIcon;
	public static Texture moneyIcon;

	/// <summary>
	/// Independent of `showing`: the mission label is drawn on top of whatever mode is active.
	/// </summary>
	public static bool showObjective = false;


	/// <summary>
	/// Clears the display flags and the mode, but leaves currentString, choice, answeredQuestion
	/// and the quiz lists as they are.
	/// </summary>
	public static void init() {
		isShowing = false;
		okPressed = false;
		showObjective = false;
		showing = 0;
	}



	// GUIDialogue methods


	// ****************************************************************
	// GENERIC DIALOGUE METHODS

	public static void setObjective(string message) { 
		// Overwrites any earlier mission text; the style is rebuilt on every call.
		objText = message;
		showObjective = true;

		objectiveStyle = new GUIStyle();
		objectiveStyle.fontSize = 20;
		objectiveStyle.alignment = TextAnchor.UpperLeft;
		objectiveStyle.normal.textColor = new Color(0.79f,1f,0.992f,1);
	}

	/// <summary>
	/// Sets up mode 9: the message with the points and money earned, two icons, and one continue
	/// button that closes the panel.
	/// </summary>
	public static void showFeedback(string message, int p, int m) {
		feedbackString = message;
		pointsEarned = p;
		moneyEarned = m;

		noBGStyle = new GUIStyle(GUIStyle.none);

		// The panel in mode 9 takes its size from this texture's width and height, so it must load
		// before OnGUI draws.
		mBackground = (Texture) Resources.Load ("dialogue/Dialogue_RePower");
		
		dName = string.Empty;
		isShowing = true;
		showing = 9; // i.e. display custom feedback

		Font arial = (Font) Resources.Load ("ariblk");

		feedbackStyle = new GUIStyle();
		feedbackStyle.alignment = TextAnchor.UpperLeft;
		feedbackStyle.normal.textColor = new Color(0.8f,0.8f,0f,1);
		feedbackStyle.fontSize = 36;
		feedbackStyle.font = arial;

		messageStyle = new GUIStyle();
		messageStyle.normal.background = (Texture2D) mBackground;
		// Text starts 300 px from the left and 86 px from the top of the background, leaving room
		// for the artwork on the left.
		messageStyle.padding = new RectOffset(300, 42, 86, 0);

		feedbackPointsStyle = new GUIStyle();
		feedbackPointsStyle.fontSize = 28;
		feedbackPointsStyle.alignment = TextAnchor.UpperLeft;
		feedbackPointsStyle.normal.textColor = new Color(0.79f,1f,0.992f,1);
		feedbackPointsStyle.contentOffset = new Vector2(0,18);
		feedbackPointsStyle.font = arial;

		continueButton = (Texture) Resources.Load ("other/Button_Continue_off");

		communityIcon = (Texture) Resources.Load ("score_icons_community");
		moneyIcon = (Texture) Resources.Load ("score_icons_dollar");
	}

	// ****************************************************************
	// FULL SCREEN DIALOGUE METHODS

	// Basic message style (no image) and no text background
	public static void showString(string message) {
		// Mode 5 reuses the current bX, bY, boxWidth and boxHeight, so a box placed by an earlier
		// call keeps that place.
		str = message;
		isShowing = true;
		showing = 5;
	}
	
	// Overloaded Basic message style (no image) and no text background
	public static void showString(int x, int y, int w, int h, string message) {
		// OnGUI still clamps this rectangle: a box that would reach the right or bottom screen
		// edge is shrunk to end 10 px before it.
		str = message;
		isShowing = true;
		showing = 5;
		bX = x;
		bY = y;
		boxWidth = w;
		boxHeight = h;
		okButton 	= (Texture) Resources.Load ("other/Button_OK_off");
	}
	
	// detailed message style (image) and text background, usually for tutorial
	public static void	showMessage(UnityScript.Lang.Array message, string s) {
		// Mode 1: a paged message whose pages are the strings in `message`, with back, next and
		// continue buttons drawn by OnGUI.
		Font arial = (Font) Resources.Load ("arial");

		noBGStyle = new GUIStyle(GUIStyle.none);

		nameStyle = new GUIStyle();
		nameStyle.fontSize = 20;
		nameStyle.normal.textColor = new Color(0.79f,1f,0.992f,1);

		arrayList 		= message;
		guiStyle 		= new GUIStyle();
		messageTextStyle = new GUIStyle();
		messageTextStyle.font = arial;
		messageTextStyle.wordWrap = true;
		messageTextStyle.clipping = TextClipping.Clip;
		messageTextStyle.fontSize = 17;
		messageTextStyle.normal.textColor = new Color(0.79f,1f,0.992f,1);
		
		// For a three-page list this is 2, so pages 0, 1 and 2 show and the continue button
		// appears on page 2.
		maxLength 		= message.length - 1;
		controllable 	= true;

		continueButton = (Texture) Resources.Load ("other/Button_Continue_off");

		isShowing 		= true;
		showing 		= 1;
		speaker			= s; 

		// The speaker key picks the background art and the name label; any unmatched key, null
		// included, falls to the default art with an empty name.
		switch(s) {
		case "hippy":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_hippy");
			dName = "Bob";
			break;
		case "nurse":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_nurse");
			dName = "Naomi";
			break;
		case "mech":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_MaintenanceMan");
			dName = "Henry";
			break;
		case "drV":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_drV");
			dName = "Dr.V";
			break;
		case "powerplant":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_PowerPlantWorker");
			dName = "Kimo";
			break;
		case "dock":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_DockWorker");
			dName = "Mike";
			break;
		case "tutorial":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_RePower");
			dName = string.Empty;
			break;
		default: // secretary
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_question");
			dName = string.Empty;
			break;
		}


		messageStyle = new GUIStyle();
		messageStyle.normal.background = (Texture2D) mBackground;
		messageStyle.padding = new RectOffset(300, 42, 86, 0);

		backButton 	= (Texture) Resources.Load ("buttons/Button_Back_off");
		nextButton 	= (Texture) Resources.Load ("buttons/Button_Next_off");
	}
	
	//speak detailed message
	public static void	showMessage(UnityScript.Lang.Array message, string s, Texture tex) {
		// Mode 8 draws only the page at currentString, next to `tex` at 75% size, with a single
		// continue button and no paging.
		Font arial = (Font) Resources.Load ("arial");
		noBGStyle = new GUIStyle(GUIStyle.none);

		nameStyle = new GUIStyle();
		nameStyle.fontSize = 20;
		nameStyle.normal.textColor = new Color(0.79f,1f,0.992f,1);

		arrayList 		= message;
		guiStyle 		= new GUIStyle();
		
		continueButton = (Texture) Resources.Load ("other/Button_Continue_off");
		
		maxLength 		= message.length - 1;
		controllable 	= true;
		isShowing 		= true;
		// The existing comment describes mode 8; the button there closes the dialogue directly
		// rather than through moveRight.
		showing 		= 8;	// detailed message with image and has a text background
		speaker			= s; 

		switch(s) {
		case "hippy":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_hippy");
			dName = "Bob";
			break;
		case "nurse":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_nurse");
			dName = "Naomi";
			break;
		case "mech":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_MaintenanceMan");
			dName = "Henry";
			break;
		case "drV":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_drV");
			dName = "Dr.V";
			break;
		case "powerplant":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_PowerPlantWorker");
			dName = "Kimo";
			break;
		case "dock":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_DockWorker");
			dName = "Mike";
			break;
		case "tutorial":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_RePower");
			dName = string.Empty;
			break;
		default: // secretary
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_question");
			dName = string.Empty;
			break;
		}

		messageStyle = new GUIStyle();
		messageStyle.normal.background = (Texture2D) mBackground;
		messageStyle.padding = new RectOffset(300, 42, 86, 0);

		messageTextStyle = new GUIStyle();
		messageTextStyle.font = arial;
		messageTextStyle.wordWrap = true;
		messageTextStyle.clipping = TextClipping.Clip;
		messageTextStyle.fontSize = 17;
		messageTextStyle.normal.textColor = new Color(0.79f,1f,0.992f,1);

		backButton 	= (Texture) Resources.Load ("buttons/Button_Back_off");
		nextButton 	= (Texture) Resources.Load ("buttons/Button_Next_off");

		tutTex = tex;

		tutStyle = new GUIStyle();
		tutStyle.fontSize = 20;
		tutStyle.normal.textColor = new Color(1,1,1,1);
		tutStyle.wordWrap = true;
		tutStyle.alignment = TextAnchor.UpperRight;
		// Pushes the text 72 px down inside its label so it lines up below the top of the panel
		// art.
		tutStyle.contentOffset = new Vector2(0,72);

		overflowStyle = new GUIStyle();
		overflowStyle.wordWrap = true;
		overflowStyle.clipping = TextClipping.Clip;
	}
	
	
	// Complete question message
	public static void	showQuestion(string q, UnityScript.Lang.Array answers, int ans, string s) {
		// Mode 2, the four-choice quiz, drawn with the speaker's background art as the panel.
		question 	= q;
		arrayList 	= answers;

		correctButton = (Texture) Resources.Load ("buttons/QuizButtons_correct");
		incorrectButton = (Texture) Resources.Load ("buttons/QuizButtons_incorrect");

		continueButton = (Texture) Resources.Load ("other/Button_Continue_off");

		switch(s) {
		case "hippy":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_hippy");
			dName = "Bob";
			break;
		case "nurse":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_nurse");
			dName = "Naomi";
			break;
		case "mech":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_MaintenanceMan");
			dName = "Henry";
			break;
		case "drV":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_drV");
			dName = "Dr.V";
			break;
		case "powerplant":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_PowerPlantWorker");
			dName = "Kimo";
			break;
		case "dock":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_DockWorker");
			dName = "Mike";
			break;
		case "tutorial":
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_RePower");
			dName = string.Empty;
			break;
		default: // secretary
			mBackground = (Texture) Resources.Load ("dialogue/Dialogue_question");
			dName = string.Empty;
			break;
		}

		// Quiz progress is reset only when no dialogue is up, so calling this again while a quiz
		// is visible keeps the wrong picks; this check must come before isShowing is set true
		// below.
		if(!isShowing){
			quizFeedback = 0;
			incorrectChoices = new UnityScript.Lang.Array();
		}

		buttonImage = (Texture) Resources.Load ("buttons/QuizButton_off");
		answer = ans;
		noBGStyle = new GUIStyle(GUIStyle.none);

		// GUIStyle.none is used as the base so that only the background and padding set here apply
		// to the quiz panel.
		quizStyle = new GUIStyle(GUIStyle.none);
		quizStyle.normal.background = (Texture2D) mBackground;
		quizStyle.padding = new RectOffset(300, 42, 86, 0);

		questionStyle = new GUIStyle();
		questionStyle.normal.textColor = new Color(1f,1f,1f,1);
		questionStyle.wordWrap = true;
		questionStyle.fontSize = 18;

		answersStyle = new GUIStyle();
		answersStyle.normal.textColor = new Color(1f,1f,1f,1);
		answersStyle.fontSize = 16;

		incorrectStyle = new GUIStyle();
		incorrectStyle.normal.textColor = new Color(0.9f,0.6f,0f,1);
		incorrectStyle.fontSize = 20;

		correctStyle = new GUIStyle();
		correctStyle.normal.textColor = new Color(0.8f,0.8f,0f,1);
		correctStyle.fontSize = 20;

		isShowing 	= true;
		showing = 2;
	}

	// Complete question message
	public static void	showQuestion(string q, UnityScript.Lang.Array answers, int ans, Texture mImage, Texture bImage) {
		// Mode 2 with the default question art; quizStyle is built twice, and the second build
		// (background from mBackground) is the one OnGUI uses.
		question 	= q;
		arrayList 	= answers;
		buttonImage = (Texture) Resources.Load ("buttons/QuizButton_off");
		mBackground = (Texture) Resources.Load ("dialogue/Dialogue_question");
		answer 		= ans;
		quizStyle = new GUIStyle();
		quizStyle.normal.background 	= (Texture2D) bImage;
		quizStyle.normal.textColor 		= Color.white;
		showing = 2;
		answer 		= ans;
		question 	= q;
		arrayList 	= answers;
		
		correctButton = (Texture) Resources.Load ("buttons/QuizButtons_correct");
		incorrectButton = (Texture) Resources.Load ("buttons/QuizButtons_incorrect");
		
		continueButton = (Texture) Resources.Load ("other/Button_Continue_off");
		
		mBackground = (Texture) Resources.Load ("dialogue/Dialogue_question");
		dName = string.Empty; 

		if(!isShowing){
			quizFeedback = 0;
			incorrectChoices = new UnityScript.Lang.Array();
		}
		
		buttonImage = (Texture) Resources.Load ("buttons/QuizButton_off");
		answer = ans;
		
		quizStyle = new GUIStyle(GUIStyle.none);
		quizStyle.normal.background = (Texture2D) mBackground;
		quizStyle.padding = new RectOffset(300, 42, 86, 0);
		
		questionStyle = new GUIStyle();
		questionStyle.normal.textColor = new Color(1f,1f,1f,1);
		questionStyle.wordWrap = true;
		questionStyle.fontSize = 18;
		
		answersStyle = new GUIStyle();
		answersStyle.normal.textColor = new Color(1f,1f,1f,1);
		answersStyle.fontSize = 16;
		
		incorrectStyle = new GUIStyle();
		incorrectStyle.normal.textColor = new Color(0.9f,0.6f,0f,1);
		incorrectStyle.fontSize = 20;
		
		correctStyle = new GUIStyle();
		correctStyle.normal.textColor = new Color(0.8f,0.8f,0f,1);
		correctStyle.fontSize = 20;
		
		isShowing 	= true;
		showing = 2;
	}
	
	// overloaded
	public static void showQuestion(int x, int y, int w, int h, string q, UnityScript.Lang.Array answers, int ans, Texture mImage, Texture bImage) {
		// The rectangle is stored in bX, bY, boxWidth and boxHeight, but mode 2 places its panel
		// from the screen size and mBackground, not from these.
		question 	= q;
		arrayList 	= answers;
		mainImage 	= (Texture) Resources.Load ("other/QuestionMark");
		buttonImage = (Texture) Resources.Load ("buttons/QuizButton_off");
		answer 		= ans;
		quizStyle = new GUIStyle();
		quizStyle.normal.background 	= (Texture2D) bImage;
		bX 			= x;
		bY 			= y;
		boxWidth 	= w;
		boxHeight 	= h;
		okButton 	= (Texture) Resources.Load ("other/Button_OK_off");
		question 	= q;
		arrayList 	= answers;
		
		correctButton = (Texture) Resources.Load ("buttons/QuizButtons_correct");
		incorrectButton = (Texture) Resources.Load ("buttons/QuizButtons_incorrect");
		
		continueButton = (Texture) Resources.Load ("other/Button_Continue_off");
		
		mBackground = (Texture) Resources.Load ("dialogue/Dialogue_question");
		dName = string.Empty; 

		if(!isShowing){
			quizFeedback = 0;
			incorrectChoices = new UnityScript.Lang.Array();
		}
		
		buttonImage = (Texture) Resources.Load ("buttons/QuizButton_off");
		answer = ans;
		
		quizStyle = new GUIStyle(GUIStyle.none);
		quizStyle.normal.background = (Texture2D) mBackground;
		quizStyle.padding = new RectOffset(300, 42, 86, 0);
		
		questionStyle = new GUIStyle();
		questionStyle.normal.textColor = new Color(1f,1f,1f,1);
		questionStyle.wordWrap = true;
		questionStyle.fontSize = 18;
		
		answersStyle = new GUIStyle();
		answersStyle.normal.textColor = new Color(1f,1f,1f,1);
		answersStyle.fontSize = 16;
		
		incorrectStyle = new GUIStyle();
		incorrectStyle.normal.textColor = new Color(0.9f,0.6f,0f,1);
		incorrectStyle.fontSize = 20;
		
		correctStyle = new GUIStyle();
		correctStyle.normal.textColor = new Color(0.8f,0.8f,0f,1);
		correctStyle.fontSize = 20;
		
		isShowing = true;
		showing = 2;
	}
		
	/// <summary>
	/// Mode 4: one button per entry of `answers`; a click stores its one-based number in `choice`
	/// and closes the dialogue.
	/// </summary>
	public static void	showChoices(string q, UnityScript.Lang.Array answers) {
		question 	= q;
		arrayList 	= answers;
		isShowing 	= true;
		showing = 4;
	}

	// Prompt = Continue button closes everything
	public static void	Prompt(string s) {
		// Mode 6 draws only the text on the pop-up art, with no button, so it stays until another
		// call changes `showing`; isShowing is not touched.
		promptBox = (Texture) Resources.Load ("other/PopUp_500x169_left");
		question = s;
		showing = 6;
	}

	// Prompt2 = Continue button just returns to last page
	public static void	Prompt2(string s) {
		// Same art as Prompt, but OnGUI draws it in mode 7 with 32 px padding on every side
		// instead of the wide left padding.
		promptBox = (Texture) Resources.Load ("other/PopUp_500x169_left");
		question = s;
		showing = 7;
	}



	// overloaded
	public static void	Prompt(int x, int y, int w, int h, string s) {
		// The rectangle is stored for modes 4 and 5, while mode 6 centres itself on the prompt
		// texture.
		promptBox = (Texture) Resources.Load ("other/PopUp_500x169_left");
		question = s;
		showing = 6;
		bX = x;
		bY = y;
		boxWidth = w;
		boxHeight = h;
	}

	/// <summary>
	/// Passing -1 for either value makes the next OnGUI pass centre the box on that axis again.
	/// </summary>
	public static void setPosition(int x, int y) {
		bX = x;
		bY = y;
	}

	public static void setSize(int w, int h) {
		boxWidth = w;
		boxHeight = h;
	}

	// ****************************************************************************
	// drawing func for GUIDialog

	// Draw Dialogue box
	public static void OnGUI() {
		// Draws the mission label when one is set, places and clamps the box, and then draws the
		// active mode; button clicks handled here change the shared state.
		GUIStyle style;
		if (showObjective) {
			GUILayout.BeginArea(new Rect (56, 300, 300, 120));
				GUILayout.Label("Mission:");
				GUILayout.Label(objText, objectiveStyle);
			GUILayout.EndArea();
		}

		// Example on a 1024x768 screen with the default 640x640 box: bX = 512 - 320 = 192, and bY
		// = 384 - 160 = 224, a quarter of the height above the centre.
		if(bX == -1) bX = Screen.width / 2 - boxWidth / 2;
		if(bY == -1) bY = Screen.height / 2 - boxHeight / 4;
		if((bX + boxWidth) >= Screen.width) boxWidth = Screen.width - bX - 10;
		// Continuing the example: 224 + 640 = 864 is at least 768, so boxHeight becomes 768 - 224
		// - 10 = 534, and it stays 534 afterwards.
		if((bY + boxHeight) >= Screen.height) boxHeight = Screen.height - bY - 10;
		switch(showing) {
		// detail msg with image
		case 1:
			// The panel is centred horizontally and its bottom rests on the bottom screen edge,
			// sized exactly to the background texture.
			GUILayout.BeginArea(new Rect(Screen.width / 2 - mBackground.width / 2, Screen.height - mBackground.height, mBackground.width, mBackground.height));
			GUILayout.BeginVertical(messageStyle, GUILayout.Width(mBackground.width), GUILayout.Height(mBackground.height));
			GUILayout.BeginVertical(GUILayout.Height(256), GUILayout.Width(448));
			GUILayout.Label(dName, nameStyle);
			// Each entry of arrayList must be a string, and currentString must be a valid index,
			// or the cast or lookup fails while drawing.
			GUILayout.Label((string)arrayList[currentString], messageTextStyle);
			GUILayout.EndVertical();
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				// With strMinLength 0, the back button is hidden on the first page.
				if(currentString > strMinLength) {
					if(GUILayout.Button(backButton, noBGStyle, GUILayout.Width(backButton.width), GUILayout.Height(backButton.height))) moveLeft(); // left text
				}
				GUILayout.Space(20);
				// The last page swaps next for continue; both call moveRight, which closes the
				// dialogue only from the last page.
				if(currentString == maxLength) {
					if(GUILayout.Button(continueButton, noBGStyle, GUILayout.Width(continueButton.width), GUILayout.Height(continueButton.height))) moveRight();
				} else {
					if(GUILayout.Button(nextButton, noBGStyle, GUILayout.Width(nextButton.width), GUILayout.Height(nextButton.height))) moveRight();
				}
				GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndArea();
					
			break;

		// quiz question
		case 2:
			GUILayout.BeginArea(new Rect(Screen.width / 2 - mBackground.width / 2, Screen.height - mBackground.height, mBackground.width, mBackground.height));
			GUILayout.BeginVertical(quizStyle, GUILayout.Width(mBackground.width), GUILayout.Height(mBackground.height));
				GUILayout.BeginVertical(GUILayout.Height(256));
					GUILayout.Label(question, questionStyle, GUILayout.Width(364));
					GUILayout.Space(20);
				
					// Always draws exactly four rows, so the answer list needs at least four
					// strings.
					for(var i = 0; i < 4; i++) {
						GUILayout.BeginHorizontal();

						bool correct = true;
						// Rebuilds each row's status on every GUI pass from incorrectChoices; any
						// wrong entry switches feedback to 1 unless the answer has already been
						// found.
						for(var j = 0; j < incorrectChoices.length; j++) {
							if(object.Equals(i, incorrectChoices[j])) {
								correct = false;
								if(quizFeedback != 2) quizFeedback = 1;
							}
						}

						if(!correct) {
							GUILayout.Label(incorrectButton, noBGStyle, GUILayout.Width(31), GUILayout.Height(30));
						} else if(quizFeedback != 2) {
							// Button returns true on the pass that handles the click. Example with
							// answer 2: clicking row 0 adds 0 to the list and costs a point;
							// clicking row 2 then gives state 2.
							if (GUILayout.Button(buttonImage, noBGStyle, GUILayout.Width(31), GUILayout.Height(30))) {
								correctAnswer 	= (i == answer);
								if (correctAnswer) {
									quizFeedback = 2;
									// Mark every other choice as incorrect
									incorrectChoices = new UnityScript.Lang.Array();
									for(var k = 0; k < 4; k++) {
										if(k != answer) incorrectChoices.push(k);
									}
								} else {
									incorrectChoices.push(i);
									// Every wrong click costs one community point at once, and a
									// row that is already marked cannot be clicked again.
									utils.addComPoints (-1);
								}
								
								GUILayout.Space (20);
							}
						} else {
							GUILayout.Label(correctButton, noBGStyle, GUILayout.Width(31), GUILayout.Height(30));
						}
						GUILayout.Space(20);
						GUILayout.Label((string)arrayList[i], answersStyle);
						GUILayout.EndHorizontal();
						GUILayout.Space(20);
					}
					
					if(quizFeedback == 1) {
						GUILayout.Label("Incorrect!! -1 community point.", incorrectStyle);
					} else if (quizFeedback == 2) {
						GUILayout.BeginHorizontal();
						GUILayout.Label("Correct!! +5 community points!", correctStyle);
						// The five points are granted only when continue is pressed, not when the
						// right answer is clicked.
						if(GUILayout.Button(continueButton, noBGStyle, GUILayout.Width(135), GUILayout.Height(47))) {
							utils.addComPoints (5);
							answeredQuestion = true;
							isShowing = false;
							showing = 0;
						}
						GUILayout.EndHorizontal();
					}
				GUILayout.EndVertical();
					
				GUILayout.EndVertical();
			GUILayout.EndArea();
		
			break;

		// choices		
		case 4:
			GUILayout.BeginArea(new Rect(bX, bY, boxWidth, boxHeight));
			GUILayout.BeginVertical("box");
				GUILayout.BeginHorizontal(); GUILayout.FlexibleSpace();
					GUILayout.BeginVertical(); 
						GUILayout.Label(question);
							// Example: clicking the second button sets choice to 2 and closes; the
							// loop keeps drawing the remaining buttons for this pass.
							for(var l = 0; l < arrayList.length; l++) {
								GUILayout.Space(20);
								if(GUILayout.Button((string)arrayList[l], GUILayout.Width(128), GUILayout.Height(32))) {
									showing 		= 0;
									choice 			= l + 1;
									isShowing		= false;
								}
							}
					GUILayout.EndVertical();

				GUILayout.FlexibleSpace(); GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		
			break;

		// basic message
		case 5:
			GUILayout.BeginArea(new Rect(bX, bY, boxWidth, boxHeight));
			GUILayout.BeginVertical("box");
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label(str);
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				// Return or Space also close the box on the frame the key goes down, just as the
				// OK button does.
				if(GUILayout.Button("OK", GUILayout.Width(72), GUILayout.Height(32)) || Input.GetKeyDown(KeyCode.Return) ||
				   Input.GetKeyDown(KeyCode.Space)) {
					showing 	= 0;
					isShowing 	= false;
					okPressed = true;
				}
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();

			break;
			
		// Custom Prompts
		case 6:
			style = new GUIStyle();
			style.normal.background = (Texture2D) promptBox;
			style.padding = new RectOffset (200, 0, 72, 0);
			// The prompt is centred horizontally and sits 200 px above the bottom edge, sized to
			// the prompt texture.
			GUILayout.BeginArea(new Rect(Screen.width / 2 - promptBox.width / 2, Screen.height - (200 + promptBox.height), promptBox.width, promptBox.height));
			GUILayout.BeginVertical(style, GUILayout.Width(promptBox.width), GUILayout.Height(promptBox.height));
			GUILayout.Label(question);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			break;
		
			// Custom Prompts
		case 7:
			GUIStyle style2 = new GUIStyle();
			style2.normal.background = (Texture2D) promptBox;
			style2.padding = new RectOffset (32, 32, 32, 32);
			GUILayout.BeginArea(new Rect(Screen.width / 2 - promptBox.width / 2, Screen.height - (200 + promptBox.height), promptBox.width, promptBox.height));
			GUILayout.BeginVertical(style2, GUILayout.Width(promptBox.width), GUILayout.Height(promptBox.height));
			GUILayout.Label(question);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			break;

		// detail msg with image plus text background
		case 8:
			GUILayout.BeginArea(new Rect(Screen.width / 2 - mBackground.width / 2, Screen.height - mBackground.height, mBackground.width, mBackground.height));
			GUILayout.BeginVertical(messageStyle, GUILayout.Width(mBackground.width), GUILayout.Height(mBackground.height));
			GUILayout.BeginVertical(GUILayout.Height(256));

			GUILayout.BeginHorizontal();
			GUILayout.Label((string)arrayList[currentString], tutStyle, GUILayout.Width(200));
			GUILayout.Space(8);
			// The picture is drawn at 75% of its texture size; tutTex must be set, so this mode
			// needs the three-argument showMessage.
			GUILayout.Label(tutTex, GUILayout.Width(tutTex.width * 0.75f), GUILayout.Height(tutTex.height * 0.75f));
			GUILayout.EndHorizontal();

			GUILayout.EndVertical();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			// Closes without changing currentString, unlike the paged mode, where moveRight resets
			// it.
			if(GUILayout.Button (continueButton, noBGStyle, GUILayout.Width(continueButton.width), GUILayout.Height(continueButton.height))) {
				okPressed = true;
				showing = 0;
				isShowing = false;
			}
			GUILayout.EndHorizontal();
			
			GUILayout.EndVertical();
			GUILayout.EndArea();
			break;

		// Feedback	message with image plus text background
		case 9:
			GUILayout.BeginArea(new Rect(Screen.width / 2 - mBackground.width / 2, Screen.height - mBackground.height, mBackground.width, mBackground.height));
			GUILayout.BeginVertical(messageStyle, GUILayout.Width(mBackground.width), GUILayout.Height(mBackground.height));
			GUILayout.BeginVertical(GUILayout.Height(256));
			
			GUILayout.Label(feedbackString, feedbackStyle);
			GUILayout.Label("you've earned");
			
			GUILayout.Space(20);
			GUILayout.BeginHorizontal();
			GUILayout.Label(communityIcon, GUILayout.Width(communityIcon.width), GUILayout.Height(communityIcon.height));
			// Appending an empty string turns the number into the label text.
			GUILayout.Label(pointsEarned + "", feedbackPointsStyle);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label(moneyIcon, GUILayout.Width(moneyIcon.width), GUILayout.Height(moneyIcon.height));
			GUILayout.Label(moneyEarned + "", feedbackPointsStyle);
			GUILayout.EndHorizontal();

			GUILayout.EndVertical();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			// The same continue path as mode 8: it sets okPressed and hides the panel.
			if(GUILayout.Button (continueButton, noBGStyle, GUILayout.Width(continueButton.width), GUILayout.Height(continueButton.height))) {
				okPressed = true;
				showing = 0;
				isShowing = false;
			}
			GUILayout.EndHorizontal();
			
			GUILayout.EndVertical();
			GUILayout.EndArea();
			break;
		}
		
	}
	
	// basic function to show black bg
	public static void darken() {
		// The box starts 128 px above and to the left of the screen and ends at the right and
		// bottom edges, so it covers the whole visible area without a visible border at the top or
		// left.
		GUI.Box(new Rect(-128, -128, Screen.width + 128, Screen.height + 128), string.Empty);
	}
	
	public static void moveLeft() {
		
		// Stops at strMinLength, so pressing back on the first allowed page does nothing.
		if(currentString > strMinLength) {
			currentString--;
		}
	}
		
	public static void moveRight() {
		// Example with three pages (maxLength 2): clicks move 0 to 1 to 2, then the next click
		// closes the dialogue, sets okPressed and puts currentString back to 0 for the next
		// message.
		if (currentString == maxLength) {
			currentString = 0;
			okPressed = true;
			isShowing = false;
			showing = 0;
		} else if(currentString < maxLength) {
			currentString++;
		}
	}
}
