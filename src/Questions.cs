/*
 * Runs the question round after a finished flight: Start fills three sets of multiple-choice
 * questions, and OnGUI draws one of three screens chosen by questionsComplete, confAnswer and
 * correctAnswer. A click on an answer goes through answerClicked, which on a right answer moves
 * questionNumber to the next set and picks a random question in it; the confirmation screen then
 * returns to the question list. After all three sets, the completion screen stores qsAnswered = 1
 * in PlayerPrefs and either reloads play through the persistent dontDestroy object or goes to the
 * main menu.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class Questions : MonoBehaviour {
	
	/// <summary>
	/// Also the last set number; questionNumber above it means every set has been passed.
	/// </summary>
	const int numQuestions = 3;
	
	public bool questionsComplete;
	public GUISkin qSkin;
	
	public Texture2D BGImage;
	public Texture2D bannerImage;
	
	/// <summary>
	/// True while the correct/incorrect screen is up; answerClicked sets it and nextQuestion clears
	/// it.
	/// </summary>
	public bool confAnswer = false;
	
	public Texture2D questionGraphic;
	
	private bool correctAnswer = false;	
	
	public Texture2D checkTX;	
	public Texture2D crossTX;


	private questionSets questions = new questionSets();

	
	/// <summary>
	/// questionNumber selects the set (1 to 3) and questionRotation the index within it; both feed
	/// every questionSets lookup.
	/// </summary>
	public int questionNumber = 1;
	public int questionRotation = 1;
	private class question{
		string questionStr;
		int correctAnswerKey;
		public int numAnswers;
		/// <summary>
		/// Holds up to six answers, but only the first numAnswers are shown, so unused slots stay
		/// null.
		/// </summary>
		string[] answers = new string[6];
				
		public void setNumAnswers(int num){
			numAnswers = num;
		}
		public void setQuestion(string theQuestion){
			questionStr = theQuestion;
		}
		public void setAnswer(int index, string theAnswer){
			answers[index] = theAnswer;
		}
		public void setCorrectAnswer(int index){
			correctAnswerKey = index;
		}
		
		public string getQuestion(){
			return questionStr;
		}
		public string getAnswer(int index){
			return answers[index];
		}
		
		public bool isCorrectAnswer(string answer){
			foreach(string a in answers){
				if(a == answer){
					return true;
				}
			}
			return false;			
		}
		
		public int getCorrectAnswer(){
			return correctAnswerKey;
		}
		
	};
	
	/// <summary>
	/// Each lookup switches on the set number 1 to 3; any other number yields an empty string or 0,
	/// while an index outside a list throws.
	/// </summary>
	class questionSets{
		public List<question> q1 = new List<question>();
		public List<question> q2 = new List<question>();
		public List<question> q3 = new List<question>();
		
		public string getQuestion(int qNum, int index){
			switch(qNum){
			case 1:
				return q1[index].getQuestion();
			case 2:
				return q2[index].getQuestion();
			case 3:
				return q3[index].getQuestion();
			default:
				return string.Empty;
			}
		}

		public string getAnswer(int qNum, int index, int index2){
			switch(qNum){
			case 1:
				return q1[index].getAnswer(index2);
			case 2:
				return q2[index].getAnswer(index2);
			case 3:
				return q3[index].getAnswer(index2);
			default:
				return string.Empty;
			}
		}
		
		public int getNumAnswers(int qNum, int index){
			switch(qNum){
			case 1:
				return q1[index].numAnswers;
			case 2:
				return q2[index].numAnswers;
			case 3:
				return q3[index].numAnswers;
			default:
				return 0;
			}
		}
		
		public int getAnswerKey(int qNum, int index){
			switch(qNum){
			case 1:
				return q1[index].getCorrectAnswer();
			case 2:
				return q2[index].getCorrectAnswer();
			case 3:
				return q3[index].getCorrectAnswer();
			default:
				return 0;
			}
		}

		/// <summary>
		/// The count of questions in a set, used as the exclusive upper bound for the random pick.
		/// </summary>
		public int getMaxRotation(int qNum){
			switch(qNum){
			case 1:
				return q1.Count;
			case 2:
				return q2.Count;
			case 3:
				return q3.Count;
			default:
				return 0;
			}
		}
	};
	// Use this for initialization
	void Start () {
		// Runs before any list is filled, so q3.Count is 0 and the round opens on the first
		// question of set 1.
		questionRotation = questions.getMaxRotation(numQuestions);
		
		question q1A = new question();
		q1A.setQuestion("Which manway gasket would you use for Crude Oil?");
		q1A.setAnswer(0,"EPDM (black)");
		q1A.setAnswer(1,"NBR (black)");
		q1A.setAnswer(2,"FKM (blue)");
		q1A.setAnswer(3,"EPDM (white)");
		q1A.setNumAnswers(4);
		q1A.setCorrectAnswer(2);
		questions.q1.Add(q1A);
		
		question q1B = new question();
		q1B.setQuestion("Which manway gasket would you use for Ethanol?");
		q1B.setAnswer(0,"EPDM (black)");
		q1B.setAnswer(1,"NBR (black)");
		q1B.setAnswer(2,"FKM (blue)");
		q1B.setAnswer(3,"EPDM (white)");
		q1B.setNumAnswers(4);
		q1B.setCorrectAnswer(0);
		questions.q1.Add(q1B);
		
		question q1C = new question();
		q1C.setQuestion("Which manway gasket would you use for food?");
		q1C.setAnswer(0,"EPDM (black)");
		q1C.setAnswer(1,"NBR (black)");
		q1C.setAnswer(2,"FKM (blue)");
		q1C.setAnswer(3,"EPDM (white)");
		q1C.setNumAnswers(4);
		q1C.setCorrectAnswer(3);
		questions.q1.Add(q1C);
		//Q 2
		question q2A = new question();
		q2A.setQuestion("Competitors gaskets intrude 0.05”…NGW’s sanitary gasket intrude?");
		q2A.setAnswer(0, "< 0.008\"");
		q2A.setAnswer(1, "0.008\" - 0.02\"");
		q2A.setAnswer(2, " 0.02\" - 0.04\"");
		q2A.setAnswer(3, " 0.4\" - 0.6\"");
		q2A.setCorrectAnswer(0);
		q2A.setNumAnswers(4);
		questions.q2.Add(q2A);
		
		question q2B = new question();
		q2B.setQuestion("What markets are most likely use metal/x-ray detectable materials?");
		q2B.setAnswer(0, "Automotive");
		q2B.setAnswer(1, "Pharmacuetical");
		q2B.setAnswer(2, "Food and Beverage");
		q2B.setAnswer(3, "Dairy");
		q2B.setAnswer(4, "3 & 4");
		q2B.setNumAnswers(5);
		q2B.setCorrectAnswer(4);
		questions.q2.Add(q2B);

		//Q 3
		question q3A = new question();
		q3A.setQuestion("Which is worth more?");
		q3A.setAnswer(0, "1978 pennies");
		q3A.setAnswer(1, "1987 pennies");
		q3A.setNumAnswers(2);
		q3A.setCorrectAnswer(1);
		questions.q3.Add(q3A);

		question q3B = new question();
		q3B.setQuestion("Train A and train B are crossing the country, from coast to coast, over 3,000 miles of railroad track. Train A is going from east to west at 80 miles per hour, and Train B is going from west to east at 90 miles per hour. Which train will be closer to the west coast when they meet?");
		q3B.setAnswer(0, "Train A");
		q3B.setAnswer(1, "Train B");
		q3B.setAnswer(2, "Neither");
		q3B.setCorrectAnswer(2);
		q3B.setNumAnswers(3);
		questions.q3.Add(q3B);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		GUI.skin = qSkin;
		// Font sizes scale with the screen, e.g. at 1280x720 style 0 gets min(64, 72) = 64 and
		// styles 1 to 7 get min(32, 36) = 32.
		GUI.skin.customStyles[0].fontSize = Mathf.Min (Screen.width/20, Screen.height/10);	
		
		GUI.skin.customStyles[1].fontSize = Mathf.Min (Screen.width/40, Screen.height/20);
		GUI.skin.customStyles[2].fontSize = Mathf.Min (Screen.width/40, Screen.height/20);
		
		GUI.skin.customStyles[3].fontSize = Mathf.Min (Screen.width/40, Screen.height/20);
		GUI.skin.customStyles[4].fontSize = Mathf.Min (Screen.width/40, Screen.height/20);
		GUI.skin.customStyles[5].fontSize = Mathf.Min (Screen.width/40, Screen.height/20);
		GUI.skin.customStyles[6].fontSize = Mathf.Min (Screen.width/40, Screen.height/20);
		GUI.skin.customStyles[7].fontSize = Mathf.Min (Screen.width/40, Screen.height/20);
		
		GUIStyle background = new GUIStyle();
		background.normal.background = BGImage;
		// Full-screen backdrop drawn first so every later label sits on top of it.
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), string.Empty, background);

		
		// At 720 pixels high a row is 53 + 12 = 65 pixels, with row n starting at n * 65.
		int buttonHeight = Screen.height/15+5;
		int actualWidth = Screen.width - 2;
		
		int separationHeight = Screen.height/60;
		
		string msg = string.Empty;
		
		if(questionsComplete){
			msg = "Congratulations!";
			GUI.Label(new Rect(0,0,actualWidth,Screen.height), msg, "title");
			
			string winMsg = "Visit NGW (the best kept secret in gaskets) to qualify for the grand prize!";
			GUI.Label(new Rect(0,(buttonHeight + separationHeight) * 1,actualWidth,Screen.height), winMsg, "description");

			
			if(GUI.Button(new Rect(Screen.width / 4, Screen.height / 3 * 2,actualWidth/2,buttonHeight), "Continue Playing", "nextQuestion")){
				// Both buttons store qsAnswered = 1, so the distance script starts later runs at
				// the finish distance without showing the victory screen again.
				PlayerPrefs.SetInt("qsAnswered", 1);
				dontDestroy inst = GameObject.FindGameObjectWithTag("dontDestroy").GetComponent<dontDestroy>();
				inst.activate();
			}
			if(GUI.Button(new Rect(Screen.width / 4, Screen.height / 3 * 2 + buttonHeight + separationHeight, actualWidth/2, buttonHeight), "Exit to main menu", "nextQuestion")){
				PlayerPrefs.SetInt("qsAnswered", 1);
				Application.LoadLevel("mainMenu");
			}

			background.normal.background = bannerImage;
			GUI.Label(new Rect(0,Screen.height - buttonHeight, Screen.width, buttonHeight), string.Empty, background);
			GUI.Label (new Rect (0,Screen.height - buttonHeight,actualWidth,buttonHeight-5), "Northwind Gasket Works - Rivertown, USA", "banner");

		}else if(confAnswer){
			
			string buttonTxt;
			if(correctAnswer){
				msg = "Correct answer";
				buttonTxt = "Next Question";
				
			}else{
				msg = "Incorrect answer";
				buttonTxt = "Try again";
			}
			
			GUI.Label(new Rect(0,(buttonHeight + separationHeight) * 0,actualWidth,Screen.height), msg, "title");
				
			// nextQuestion only closes this screen; after a wrong answer the same question comes
			// back because answerClicked left questionNumber and questionRotation alone.
			if(GUI.Button(new Rect(Screen.width / 4, Screen.height / 3 * 2,Screen.width/2,buttonHeight), buttonTxt, "nextQuestion")){
				nextQuestion(correctAnswer);
				
			}
		}else{
			
			msg = "Questions";
			GUI.Label(new Rect(0,(buttonHeight + separationHeight) * 0,actualWidth,buttonHeight), msg, "title");
			
			string desc = "Correctly answer 3 questions.\nVisit the Northwind NGW display to qualify for the grand prize.";
			GUI.Label(new Rect(0,(buttonHeight + separationHeight) * 1,actualWidth,buttonHeight), desc, "description");

			//Show question here
			string curQuestion;
			curQuestion = questions.getQuestion(questionNumber, questionRotation);
			
			GUI.Label(new Rect(0,(buttonHeight + separationHeight) * 2,actualWidth,buttonHeight), "Question " + questionNumber, "questionTitle");
			GUI.Label(new Rect(0,(buttonHeight + separationHeight) * 3,actualWidth,buttonHeight), curQuestion, "question");
			
			// Answers start at row 4, or at row 6 when the question text is over 250 characters,
			// leaving room for the wrapped text.
			int dynamicHeight = 4;
			Debug.Log("Question Length" + curQuestion.Length);
			if(curQuestion.Length > 250) {
				dynamicHeight = 6;
			}

			int i;
			// The answer count is re-read on every iteration; button i gets the letter from
			// getKey(i) and passes its index with the question's key to answerClicked.
			for(i=0;i < questions.getNumAnswers(questionNumber, questionRotation);i++){
				if(GUI.Button(new Rect(0,(buttonHeight + separationHeight) * (i + dynamicHeight),actualWidth/3,buttonHeight), getKey(i) + questions.getAnswer(questionNumber, questionRotation,i), "answer")){
					answerClicked(i, questions.getAnswerKey(questionNumber, questionRotation));
				}
			}
			
			// The graphic fills the right half, from the first answer row down across as many rows
			// as there are answers.
			GUI.Label(new Rect(Screen.width/2,(buttonHeight + separationHeight) * dynamicHeight,Screen.width/2,(buttonHeight + separationHeight) * (questions.getNumAnswers(questionNumber, questionRotation))), questionGraphic);
			
			background.normal.background = bannerImage;
			GUI.Label(new Rect(0,Screen.height - buttonHeight, Screen.width, buttonHeight), string.Empty, background);
			GUI.Label (new Rect (0,Screen.height - buttonHeight,actualWidth,buttonHeight-5), "Northwind Gasket Works", "banner");
			GUI.Label (new Rect (Screen.width/2,Screen.height - buttonHeight,Screen.width - Screen.width/2,buttonHeight-5), "northwind-gaskets.example/ngw", "bannerRight");
		}
	}
	
	/// <summary>
	/// Maps an answer index to its letter prefix; only indexes 0 to 6 exist.
	/// </summary>
	string getKey(int index){
		string[] key = new string[7];
		key[0] = "A) ";
		key[1] = "B) ";
		key[2] = "C) ";
		key[3] = "D) ";
		key[4] = "E) ";
		key[5] = "F) ";
		key[6] = "H) ";
		return key[index];
	}
	
	void nextQuestion(bool ansIsCorrect){
		confAnswer = false;
	}
	
	/// <summary>
	/// Random.Range with integers excludes max, so for a set of 2 this returns 0 or 1; with max 0
	/// it returns 0.
	/// </summary>
	private int getQRotation(int max){
		return UnityEngine.Random.Range(0, max);
	}
	
	private void answerClicked(int answ, int answerKey){
		// Compares the clicked index with the stored key; e.g. picking C (index 2) for the first
		// crude-oil question matches key 2.
		correctAnswer = answ == answerKey;
		if(correctAnswer){
			questionNumber++;
			// After a correct answer in set 3, questionNumber becomes 4, getMaxRotation returns 0
			// and rotation is 0, but questionsComplete takes over before that index is used.
			int max = questions.getMaxRotation(questionNumber);
			Debug.Log("asdf: " + max);
			questionRotation = getQRotation(max);
			Debug.Log("f: " + questionRotation);

			if(questionNumber > numQuestions){
				questionsComplete = true;
			}
		}

		// Set on both outcomes so the next GUI pass shows the confirmation screen.
		confAnswer = true;
	}
}
