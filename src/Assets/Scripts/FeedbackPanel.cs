/*
 * Shows a message on the panel's second child Text and, when dismissed, either tells
 * GameController to decrease its panel height and destroys the panel, or reloads build-index scene
 * 0 once ExitGame has set exit mode.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FeedbackPanel : MonoBehaviour {

    private GameObject textBodyObject;

    private GameController gc;

    private Text textBody;

    private bool exitMode;

    private void Awake()
    {
        this.textBodyObject = this.transform.GetChild(1).gameObject;
        this.gc = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        this.textBody = this.textBodyObject.GetComponent<Text>();
        this.textBody.text = " ";
    }

    public void ChangeText (string s)
    {
        this.textBody.text = s;
    }

    public void DestroyPanel ()
    {
        if (this.exitMode)
        {
            SceneManager.LoadScene(0);
        }
        else
        {
            // Runs before Destroy, because Destroy only takes effect at the end of the frame.
            this.gc.DecreasePanelHeight();
            Destroy(this.gameObject);
        }
    }

    public void ExitGame ()
    {
        this.exitMode = true;
    }
}
