/*
 * Turns mouse clicks into player actions. A trigger method arms an action, and on the next left
 * click Update raycasts from the cursor, checks the hit, hands the action to GameController and
 * advances turns through the TimePassing coroutine. Triggers form two groups,
 * infect/saturate/sabotage and halt/awareness/aid research, each clearing only its own group's
 * flags; if one of each is armed, the earlier branch of Update's else-if chain wins. An action
 * whose target check fails stays armed.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {

    private GameController gameController;
    private bool infectTile;
    private bool saturateTile;
    private bool sabotageSettlement;
    private bool haltSaturation;
    private bool increaseAwareness;
    private bool aidResearch;
    private Ray ray;
    private RaycastHit intel;

    /// <summary>
    /// Opening infection values: the first infection places 4 viruses at saturation 40, after which
    /// Update switches these to 2 viruses at saturation 1.
    /// </summary>
    private float InfectionSaturation = 40f;
    private int infectionVirusNumber = 4;
    private float saturationrate = 20f;
    private float sabotageRate = 0.25f;
    private float awarenessRate = 10f;
    private float researchRate = 10f;

	// Use this for initialization
	void Start () {
        this.gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
	}
	
	// Update is called once per frame
	void Update () {

        this.ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // GetMouseButtonDown is true only on the frame the button goes down, so one click runs at
        // most one action.
        if(this.infectTile && Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(ray, out intel))
            {
                // The hit must carry TileObjectScript; only a tile with no viruses can be
                // infected.
                if (intel.transform.gameObject.GetComponent<TileObjectScript>().GetNumberOfViruses() == 0)
                {
                    this.gameController.InfectTile(intel.transform.gameObject.GetComponent<TileObjectScript>(), this.infectionVirusNumber, this.InfectionSaturation);
                    this.infectTile = false;
                    // The first infection costs no turns and switches to the later values; each
                    // later infection passes 8 turns.
                    if (this.infectionVirusNumber == 4)
                    {
                        this.infectionVirusNumber = 2;
                        this.InfectionSaturation = 1f;
                    }
                    else
                    {
                        this.PassTime(8);
                    }
                }
            }
        }
        else if (this.saturateTile && Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(ray, out intel))
            {
                this.saturateTile = false;
                this.gameController.SaturateTile(intel.transform.gameObject.GetComponent<TileObjectScript>(), this.saturationrate);
                this.PassTime(5);
            }
        }
        else if (this.sabotageSettlement && Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(ray, out intel))
            {
                if (intel.transform.gameObject.GetComponentInChildren<SettlementObject>() != null)
                {
                    this.sabotageSettlement = false;
                    this.gameController.SabotageResearch(intel.transform.gameObject.GetComponentInChildren<SettlementObject>(), this.sabotageRate);
                    this.PassTime(10);
                }
            }
        }
        else if(this.haltSaturation && Input.GetMouseButtonDown(0))
        {
            if(Physics.Raycast(ray, out intel))
            {
                this.haltSaturation = false;
                intel.transform.gameObject.GetComponent<TileObjectScript>().SetIsSaturationPaused(true);
                // The tile is passed on so TimePassing unpauses its saturation after the 3 turns.
                this.PassTime(3, intel.transform.gameObject.GetComponent<TileObjectScript>());
            }
        }
        else if(this.increaseAwareness && Input.GetMouseButtonDown(0))
        {
            if(Physics.Raycast(ray, out intel))
            {
                if(intel.transform.gameObject.GetComponentInChildren<SettlementObject>() != null)
                {
                    this.increaseAwareness = false;
                    this.gameController.IncreaseAwareness(intel.transform.gameObject.GetComponentInChildren<SettlementObject>(), this.awarenessRate);
                    this.PassTime(5);
                }
            }
        }
        else if(this.aidResearch && Input.GetMouseButtonDown(0))
        {
            if(Physics.Raycast(ray, out intel))
            {
                if(intel.transform.gameObject.GetComponentInChildren<SettlementObject>() != null)
                {
                    this.aidResearch = false;
                    // Aiding research passes no turns.
                    this.gameController.AidResearch(intel.transform.gameObject.GetComponentInChildren<SettlementObject>(), this.researchRate);
                }
            }
        }
	}

    /// <summary>
    /// Starts a coroutine and returns at once, so turns play out over the following frames while
    /// Update keeps polling clicks.
    /// </summary>
    public void PassTime(int turns, TileObjectScript haltedTile = null)
    {
        this.StartCoroutine(this.TimePassing(turns, haltedTile));
    }

    /// <summary>
    /// Leaves the halt, awareness and aid research flags as they are.
    /// </summary>
    public void InfectTileTrigger()
    {
        this.infectTile = true;
        this.saturateTile = false;
        this.sabotageSettlement = false;
    }

    public void SaturateTileTrigger ()
    {
        this.infectTile = false;
        this.saturateTile = true;
        this.sabotageSettlement = false;
    }

    public void SabotageTrigger ()
    {
        this.infectTile = false;
        this.saturateTile = false;
        this.sabotageSettlement = true;
    }

    public void HaltSaturationTrigger()
    {
        this.haltSaturation = true;
        this.increaseAwareness = false;
        this.aidResearch = false;
    }

    public void IncreaseAwarenessTrigger()
    {
        this.haltSaturation = false;
        this.increaseAwareness = true;
        this.aidResearch = false;
    }

    public void AidResearchTrigger()
    {
        this.haltSaturation = false;
        this.increaseAwareness = false;
        this.aidResearch = true;
    }

    /// <summary>
    /// Waits one frame, then runs one turn per frame with the same GameController call sequence
    /// ending in PassTurn. Victory and defeat are checked once, after all turns and after a halted
    /// tile is unpaused.
    /// </summary>
    IEnumerator TimePassing(int turns, TileObjectScript haltedTile)
    {
        yield return null;
        for (int i = 0; i < turns; i++)
        {
            this.gameController.CallVaccines();
            this.gameController.DestroyVirus();
            this.gameController.KillVirus();
            this.gameController.DestroyVirus();
            this.gameController.SetSaturation();
            this.gameController.CreateNewVirusInstance();
            this.gameController.ClearMapflags();
            this.gameController.CheckSettlements();
            this.gameController.CreateVaccine();
            this.gameController.PassTurn();
            yield return null;
        }
        if (haltedTile != null)
        {
            haltedTile.SetIsSaturationPaused(false);
        }
        this.gameController.CheckVictoryDefeatConditions();
        yield break;
    }
}
