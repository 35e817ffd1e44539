/*
 * Acts as a hover tooltip. Each frame it casts a ray from the main camera through the cursor. On a
 * hit it moves the panel above the hit object and fills the rows from that object's
 * EnviromentValue and, if a child has one, its CityValue. With no hit the panel is hidden. Start
 * caches one value Text per row and hides the panel until something is hovered.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntelPanelScript : MonoBehaviour {

    public GameObject panel;
    public GameObject environmentObject;
    public GameObject temperatureObject;
    public GameObject humidityObject;
    public GameObject altitudeObject;
    public GameObject saturationObject;
    public GameObject settlementSizeObject;
    public GameObject settlementFocusObject;
    public GameObject awarenessObject;
    public GameObject vaccineDevelopmentObject;

    private Text enviroment;
    private Text temperature;
    private Text humidity;
    private Text altitude;
    private Text saturation;
    private Text settlementSize;
    private Text settlementFocus;
    private Text awareness;
    private Text vaccineDevelopment;

    private Ray mouse;
    private RaycastHit intel;

	// Use this for initialization
	void Start () {
        // Each row object must hold its value Text on child 0; GetComponent returns null
        // otherwise.
        this.enviroment = this.environmentObject.transform.GetChild(0).GetComponent<Text>();
        this.temperature = this.temperatureObject.transform.GetChild(0).GetComponent<Text>();
        this.humidity = this.humidityObject.transform.GetChild(0).GetComponent<Text>();
        this.altitude = this.altitudeObject.transform.GetChild(0).GetComponent<Text>();
        this.saturation = this.saturationObject.transform.GetChild(0).GetComponent<Text>();
        this.settlementSize = this.settlementSizeObject.transform.GetChild(0).GetComponent<Text>();
        this.settlementFocus = this.settlementFocusObject.transform.GetChild(0).GetComponent<Text>();
        this.awareness = this.awarenessObject.transform.GetChild(0).GetComponent<Text>();
        this.vaccineDevelopment = this.vaccineDevelopmentObject.transform.GetChild(0).GetComponent<Text>();
        this.panel.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

        this.mouse = Camera.main.ScreenPointToRay(Input.mousePosition);
        if(Physics.Raycast(mouse, out intel))
        {
            this.panel.SetActive(true);
            // Places the panel two units along the hit object's own up axis, so it follows that
            // object's rotation rather than world up.
            this.panel.transform.position = this.intel.transform.position + (this.intel.transform.up * 2);
            // Whatever collider the ray hits must carry EnviromentValue; values are shown with
            // default ToString formatting.
            this.temperature.text = this.intel.transform.gameObject.GetComponent<EnviromentValue>().temperature.ToString();
            this.humidity.text = this.intel.transform.gameObject.GetComponent<EnviromentValue>().humidity.ToString();
            this.altitude.text = this.intel.transform.gameObject.GetComponent<EnviromentValue>().altitude.ToString();
            this.saturation.text = this.intel.transform.gameObject.GetComponent<EnviromentValue>().saturation.ToString();
            // GetComponentInChildren also checks the hit object itself, so a CityValue on the tile
            // or on any child, such as a parented settlement, fills the settlement rows.
            if(this.intel.transform.gameObject.GetComponentInChildren<CityValue>() != null)
            {
                this.settlementSize.text = this.intel.transform.gameObject.GetComponentInChildren<CityValue>().citySize.ToString();
                this.settlementFocus.text = this.intel.transform.gameObject.GetComponentInChildren<CityValue>().cityFocus.ToString();
                this.awareness.text = this.intel.transform.gameObject.GetComponentInChildren<CityValue>().awareness.ToString();
                this.vaccineDevelopment.text = this.intel.transform.gameObject.GetComponentInChildren<CityValue>().vaccineDevelopmentProgress.ToString();
            }
            else
            {
                // A single space blanks the settlement rows, so values from a previously hovered
                // settlement tile don't linger.
                this.settlementSize.text = " ";
                this.settlementFocus.text = " ";
                this.awareness.text = " ";
                this.vaccineDevelopment.text = " ";
            }
        }
        else
        {
            this.panel.SetActive(false);
        }
	}
}
