using UnityEngine;

public class Initiatorscript : MonoBehaviour
{

    public WorldGenrator worldGeneratorScript;
    public GameObject[] car;
    public GameObject[] carwith;
    public GameObject coinsGameOb;
    public GameObject petrol;
    int trafficIndex;
    int rearCarIndex;
    int laneIndex;
    public static int triggerCount;
    Animator animcoins;
    Animator animpetrol;
    public GameManager gam;
    private float[] petrolpos = { -0.7f, 0.0f, 1.4f, 2.1f };
    private float[] cartrafficpos = { -0.7f, 0.0f };
    void Start()
    {
        // FindGameObjectWithTag returns null without a "world" object, so GetComponent would
        // throw.
        worldGeneratorScript = GameObject.FindGameObjectWithTag("world").GetComponent<WorldGenrator>();
        if (PlayerPrefs.GetInt("firsttimecollect") == 0)
        {
            Instantiate(coinsGameOb, new Vector3(0.07f, 0.23f, 13), Quaternion.identity);
            Instantiate(petrol, new Vector3(0.07f, 0.03f, 18), Quaternion.identity);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "car")
        {

            // Integer Range excludes the max: trafficIndex 0-1, rearCarIndex 2-4, laneIndex 0-3,
            // matching cartrafficpos, carwith and petrolpos sizes.
            trafficIndex = Random.Range(0, 2);
            rearCarIndex = Random.Range(2, 5);
            laneIndex = Random.Range(0, 4);
            worldGeneratorScript.NextWay();
            // triggerCount is static, so it is shared by all initiators; every third trigger adds
            // petrol 18 ahead, between the coin and the car, as Start lays out the first-run help.
            triggerCount++;
            if (PlayerPrefs.GetInt("firsttimecollect") == 0)
            {
                GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().pausesystem = true;
                animcoins = GameObject.FindGameObjectWithTag("help").GetComponent<Animator>();
                // timeScale 0 freezes play while the first-collect help panel shows.
                Time.timeScale = 0;
                animcoins.Play("pausepanelcome");
            }
            if (triggerCount == 3)
            {
                Instantiate(petrol, new Vector3(petrolpos[laneIndex], 0f, transform.position.z + 18f), Quaternion.identity);
                triggerCount = 0;
            }
            Instantiate(coinsGameOb, new Vector3(petrolpos[laneIndex], 0.23f, transform.position.z + 13), Quaternion.identity);
            Instantiate(car[trafficIndex], new Vector3(petrolpos[laneIndex], 0.28f, transform.position.z + 20), Quaternion.identity);
            // One in four chance of an extra car 9 behind.
            int rearCarRoll = Random.Range(0, 4);
            if (rearCarRoll == 2)
            {
                Instantiate(carwith[rearCarIndex], new Vector3(petrolpos[laneIndex], 0.28f, transform.position.z - 9f), Quaternion.identity);
            }
            // One in four: a pair at 20 ahead and 9 behind, unless the car above holds that lane;
            // otherwise a single car 24 ahead.
            int pairRoll = Random.Range(0, 4);
            if (pairRoll == 1 && cartrafficpos[trafficIndex] != petrolpos[laneIndex])
            {
                Instantiate(carwith[trafficIndex], new Vector3(cartrafficpos[trafficIndex], 0.28f, transform.position.z + 20f), Quaternion.identity);
                Instantiate(carwith[rearCarIndex], new Vector3(cartrafficpos[trafficIndex], 0.28f, transform.position.z - 9f), Quaternion.identity);
            }
            else
                Instantiate(carwith[trafficIndex], new Vector3(cartrafficpos[trafficIndex], 0.28f, transform.position.z + 24f), Quaternion.identity);
        }
    }
}
