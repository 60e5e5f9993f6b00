/*
 * Connects four menu buttons in Start to handlers that either fade into a named scene through
 * AutoFade.LoadLevel or quit the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour {
	public Button m_playButton;
    public Button m_exitButton;
    public Button m_intsButton;
	public Button m_menu;

    // Use this for initialization
    void Start () 
	{
	
       Button m_btnPlay = m_playButton.GetComponent<Button>();
       Button m_btnQuit = m_exitButton.GetComponent<Button> ();
       Button m_btnInstr = m_intsButton.GetComponent<Button>();
	   Button m_btnMenu = m_menu.GetComponent<Button>();

        m_btnPlay.onClick.AddListener(TaskOnClick);
        m_btnQuit.onClick.AddListener(TaskQuit);
        m_btnInstr.onClick.AddListener(TaskInstructions);
		m_btnMenu.onClick.AddListener(TaskMenu);

    }

    void TaskOnClick(){
		// Play leads to the Intro scene with a blue fade, while the instructions and menu buttons
		// use white.
		AutoFade.LoadLevel ("Intro", 3, 1, Color.blue);
    }

	void TaskQuit(){
		// Application.Quit does nothing inside the Unity editor, so this only closes a built
		// player.
		Application.Quit ();
	}

	void TaskInstructions(){
		AutoFade.LoadLevel ("Instructions", 2, 1, Color.white);
	}

	void TaskMenu(){
		AutoFade.LoadLevel ("Main Menu", 2, 1, Color.white);
	}
}
