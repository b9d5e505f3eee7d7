/*
 * Types scripted story lines into the UI Text on this GameObject, one character every 0.05 s,
 * using a fixed array of lines laid out in scene order. A caller picks an inclusive index range
 * with PrintStoryDialogues, which shows the first line at once. Each later PrintStoryDialogue call
 * shows the line at the shared index incrementer. When a line finishes, the coroutine shows the
 * skip button if lines remain, or the ok button after the last one, and only then advances the
 * index. The clicked flag keeps the button sound off for the first line after each enable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ChatDialogues : MonoBehaviour
{
	public SoundManager soundManager;
	/// <summary>
	/// Callers address lines by flat position in this array; the blank lines between scenes are
	/// layout only. Entries with no speaker prefix continue the speaker of the line before them.
	/// </summary>
	string[] StoryDialogues = {
		"Queen: I need to find my Jack.",
		"If they hurt him I am gonna kill them all.",

		"Queen: Where the hell is my Jack.", 
		"Enemy: They hid him in old hotel.",
		"Queen: If something happened to him I am gonna burn them all.",
		"Enemy: You cannot save him they will kill him before you reach there.",
		"Queen: Try me bitch.",

		"Queen: Hey honey!! You missed me.", 
		"Jack: Ha haa haaa ha ha. Yeah I did.",
		"Queen: Are you allright?",
		"Jack: Don't worry about me. Let's start the fun.",
		"Both: Haaa ha haaaa haa haa!!",
		"Queen: They are getting away.",
		"Jack: Let's chase them and kill them.",
		"Queen: Yeah let's go.",

		"Queen: What now honey?", 
		"Jack: The fun has just started now.",
		"Jack: Ha haaa ha haaaa! I am soo exited what I am gonna do next.",
		"Queen: What?",
		"Jack: I want explosions. I want fire. I wanna see them burn.",
		"Both: Ha ha ha haaaaa ha haaa.",

		"Jack: Hey John! I am Jack the Clown.", 
		"John: Yeah! We know who you are.",
		"Jack: Oh! Great. That minimizes our discussion.",
		"John: What do you want from me.",
		"Jack: I want explosives.",
		"John: For what?",
		"Jack: That's none of your fucking bussiness. I might blow you off. Ha haaa haaa ha.",
		"John: Fuck it. I knew something like that is gonna happen. Kill them both",
		"Jack: Ha haa. I am gonna love it.",

		"Jack: Let's go honey we have to blast something. Anything.", 
		"Queen: Ha haaa haa! Yeah! Let's go.",

		"Queen Honey! I am getting bored. There is no fun in just killing killing killing.", 
		"Jack: We'll do whatever you want.",
		"Queen: Let's burn them all.",
		"Jack: Ha ha haaa haa haaaa! Let's go.",

		"Jack: Thanks for the information old friend.", 
		"Jack: Let's take him to our place.",
		"Mike: Yeah! Let's go...",
		"Tom: Hey Jack! You okay?",
		"Jack: Yeah! I am good. You have some information for me?",
		"Tom: Yeah! Victor is furious now after what you did to him.",
		"He has gone out of control to take revenge. He has sent his Men to your apartment to burn it down and kill you.",
		"Save your apartment and stay safe.",
		"John: Alright. Whatever you do just make sure never use my name.",
		"Jack: Deal is done!",
		"Mike: Let's go brother we don't have much time!",
		"Jack: Yeah Miky. Let's go.",

		"Tom: Hey! Jack I have an important information for you.", 
		"Jack: Tell me what is it?",
		"Tom: Victor smuggled some weapons from terrorists and he plans to take revenge from you.",
		"His crew is heading towards his mention.",
		"Chase them, kill them and get the ammos before they reach there.",

		"Jack: tell me Victor; where is he!??", 
		"Robert: Try hard man! I know nothing! Huh!",
		"Jack: Hit him Mike till he speak out.",
		"Robert: Victor will kill me.",
		"Jack: one more chance or I’ll kill yeah!!..",
		"Robert: F*** it. Alright I'll tell you everything I know but promise me you won't kill me.",
		"Jack: You have my word.",
		"Robert: He is out of the city.",
		"Robert: But he is coming to city on saturday for his new factory opening.",
		"And he is making a deal with other mafia gang to enhance his bussiness of drugs.",
		"And he has hired an assasin to kill you and everyone left in your family.",
		"Jack: Don't you dare shut up you shit. Tell me everything. Hit him Mikey.",
		"Robert: I swear to God I have told you everything Jack. Oh Jesus! I swear.",
		"Jack: We got everything we need to know kill him Mikey.",
		"Robert: No no no you pormised Jack. Please don't kill me I have told you everything please let me go.",
		"Jack: Let's go Mike. We need to blast that factoy Tom told us about.",
		"We have to get there before Victor comes to the city .",
		"Mike: Alright brother let's go.",

		"Jack: Brother Victor has arrived in the city and he is at his mension we must attack and kill that bastard.", 
		"Mike: But brother he will have very tight security he knows we are coming and he will be ready.",
		"Jack: Don't worry Mikey I am with you I'll take care of everything. Believe me.",
		"Mike: I believe you Brother."
};

	
   
	/// <summary>
	/// The Text on this same GameObject, fetched in Awake so it is ready before any print call.
	/// </summary>
	Text text1;
	public GameObject skip;
	public GameObject ok;
	
	int start;
	int end;
	
	/// <summary>
	/// Index of the line being typed or next to type; it moves only after a line is fully typed.
	/// </summary>
	int incrementer;
	/// <summary>
	/// False until the first line after an enable has been printed, so the opening line plays no
	/// button sound and every later line does.
	/// </summary>
	bool clicked;
	
	void Awake ()
	{
		text1 = GetComponent <Text> ();
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	void OnEnable ()
	{
		// Reset on every enable so each new dialogue sequence again starts silently.
		clicked = false;
	}
	
	public void PrintStoryDialogues (int Start, int End)
	{
		start = Start;
		end = End;
		incrementer = start;
		// Types the first line of the range at once, with no extra click needed.
		PrintStoryDialogue ();
	}
	
	public void PrintStoryDialogue ()
	{
		// Both buttons stay hidden while a line types, so the player cannot request the next line
		// mid-line.
		skip.SetActive (false);
		ok.SetActive (false);
		
		if (clicked) {
			soundManager.playButtonSound ();
		}
		clicked = true;
			
		// Cleared first because the coroutine only appends characters.
		text1.text = string.Empty;
	
			// incrementer must be a valid index into StoryDialogues, or the array access in
			// GetString throws.
			GetString (incrementer, StoryDialogues);
	
	}
	
	
	void OnDisable ()
	{
		// Only ok is hidden here; skip keeps whatever state it had.
		ok.SetActive (false);
	}

	public void GetString (int strIndex, string[] toShowString)
	{
		// The line is typed into text1 whatever array is passed in.
		StartCoroutine (PrintText (toShowString [strIndex], text1));
	}
	//Print text with typewriter effect
	IEnumerator PrintText (string str, Text text1)
	{
	
		// WaitForSeconds follows scaled time, so a 40-character line takes about 2 s at timeScale
		// 1 and longer in slow motion.
		for (int i = 0; i < str.Length; i++) {
			yield return new WaitForSeconds (0.05f);
			text1.text += str [i];
		}
	
		// The compare happens before the increment, which is what makes end inclusive.
		if (incrementer < end) {
			skip.SetActive (true);
		} else {
			skip.SetActive (false);
			ok.SetActive (true);
		}
	
		// Advancing here points the next PrintStoryDialogue call at the following line.
		incrementer++;
	}
}
