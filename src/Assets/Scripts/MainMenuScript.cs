/*
 * Switches the menu between three panels, keeping exactly one of main menu, game mode and
 * instructions active, and starts a game by loading scene build index 1 or 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour {

    public GameObject mainMenuPanel;
    public GameObject gameModePanel;
    public GameObject instructionsPanel;

    public void OpenMainMenu()
    {
        this.mainMenuPanel.SetActive(true);
        this.gameModePanel.SetActive(false);
        this.instructionsPanel.SetActive(false);
    }

    public void OpenGameMode()
    {
        this.mainMenuPanel.SetActive(false);
        this.gameModePanel.SetActive(true);
        this.instructionsPanel.SetActive(false);
    }

    public void OpenInstructions()
    {
        this.mainMenuPanel.SetActive(false);
        this.gameModePanel.SetActive(false);
        this.instructionsPanel.SetActive(true);
    }

    /// <summary>
    /// Indexes 1 and 2 refer to the scene order in the build settings.
    /// </summary>
    public void RunMadScientistMode()
    {
        SceneManager.LoadScene(1);
    }

    public void RunResearcherMode()
    {
        SceneManager.LoadScene(2);
    }
}
