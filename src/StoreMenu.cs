/*
 * Runs the car showroom: one car from CarsToDisplay is shown at a time, and buttons step through
 * the cars, buy the shown car with saved cash, cycle its colour, or move on to track selection.
 * Ownership is a PlayerPrefs string stored under "InCollection" plus the car's object name, and
 * any non-empty value counts as owned. setLockNText reads that key to switch the race and buy
 * buttons, lock icons and price tag, and is called at start, after each change of car and after
 * each purchase attempt. Next and Previous keep ind and ActiveCar in step by updating both.
 */
using UnityEngine;

public class StoreMenu : MonoBehaviour 
{
    /// <summary>
    /// Index of the shown car; it starts at 0 to match ActiveCar being set to CarsToDisplay[0] in
    /// Start.
    /// </summary>
    int ind=0;
    public UIButton RaceBtn;
    public UIButton BuyBtn;

    public GameObject[] CarsToDisplay;

    private GameObject ActiveCar;

    public AudioClip MainSound;


    /// <summary>
    /// Static flag polled by Update; setting it to true marks selectedCarForPurchase as owned on
    /// the next frame.
    /// </summary>
    public static bool CarPurchaseSuccesfully = false;

    private string selectedCarForPurchase;

    public Notification Notify; // notification game object 

    public GameObject PriceTag;

    public UILabel Price;

    public UILabel TotalPrice;

    public GameObject L;
    // Use this for initialization
	void Start () {


        ActiveCar = CarsToDisplay[0];

        AudioSource.PlayClipAtPoint(MainSound, Camera.main.transform.position);

        TotalPrice.text = PlayerPrefs.GetFloat("TotalCash").ToString("F0");
        
        setLockNText();

    }


	// my games 

	public void OtherGames2(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game2");
	}
	
	public void OtherGames3(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game3");
	}
	
	
	
	
	

    //Update is called once per frame
    void Update()
    {
        // The flag is cleared before unlocking, so each raise unlocks the car once.
        if (StoreMenu.CarPurchaseSuccesfully==true)
        {
            StoreMenu.CarPurchaseSuccesfully = false;
            UnlockSpecificCar();

        
            
        }
    }


    

	public void Back()
	{
        L.SetActive(true);
        Application.LoadLevel("MainMenu");
	}

    public GameObject GetActiveCar()
    {
        return ActiveCar;
    }

    public void Buy()
    {
        string Key = "InCollection" + ActiveCar.name;

        selectedCarForPurchase = Key;

        // The price is checked against and deducted from the saved total, and the label is
        // refreshed from the stored value; for example, 3000 cash and a price of 2500 leaves 500.
        if (PlayerPrefs.GetFloat("TotalCash") >= ActiveCar.GetComponent<ShowRoomDisplay>().MyPrice)
        {
           float TotalCash = PlayerPrefs.GetFloat("TotalCash");

            TotalCash -= ActiveCar.GetComponent<ShowRoomDisplay>().MyPrice;

            PlayerPrefs.SetFloat("TotalCash", TotalCash);

            TotalPrice.text = PlayerPrefs.GetFloat("TotalCash").ToString("F0");
            
            PlayerPrefs.SetString(selectedCarForPurchase, "True");



            // The colour index chosen with NextColour is saved together with the purchase.
            PlayerPrefs.SetInt("MyColour", colourInd);
          
            Notify.gameObject.SetActive(true);

            Notify.MyText("Purchased");
            
        }
        else
        {

            Notify.MyText("Less   Cash");
        }
        
        setLockNText();
    }


    public void NextLevel()
    {

        string Key = "InCollection" + ActiveCar.name;

        // Only an owned car becomes the selected car; otherwise the earlier selection stays saved,
        // and Tracks still loads.
        if (PlayerPrefs.GetString(Key, string.Empty) != string.Empty)
        {
            PlayerPrefs.SetString("SelectedCar", ActiveCar.name);

            PlayerPrefs.SetInt("MyColour", colourInd);

        }

        L.SetActive(true);
        Application.LoadLevel("Tracks");


    }

    private void UnlockSpecificCar()
    {
        PlayerPrefs.SetString(selectedCarForPurchase, "True");

        
    }

    private void setLockNText()
    {
        

        string Key = "InCollection"+ActiveCar.name;

        if (PlayerPrefs.GetString(Key, string.Empty) == string.Empty)
        {
            RaceBtn.enabled = false;
            RaceBtn.transform.FindChild("Locked").gameObject.SetActive(true);

            BuyBtn.enabled = true;

            BuyBtn.transform.FindChild("Locked").gameObject.SetActive(false);

            PriceTag.SetActive(true);

            Price.gameObject.SetActive(true);

            Price.text =string.Empty + ActiveCar.GetComponent<ShowRoomDisplay>().MyPrice;

        }
        else
        {
            RaceBtn.enabled = true;

            RaceBtn.transform.FindChild("Locked").gameObject.SetActive(false);

            PriceTag.SetActive(false);

            Price.gameObject.SetActive(false);

            BuyBtn.enabled = false;

            BuyBtn.transform.FindChild("Locked").gameObject.SetActive(true);

           
        }
    }

    public void Next()
    {

        CarsToDisplay[ind].SetActive(false);

        // Wraps forward; with five cars, index 4 becomes 0.
        ind = (ind + 1) % CarsToDisplay.Length;

        CarsToDisplay[ind].SetActive(true);

        ActiveCar = CarsToDisplay[ind];

        setLockNText();
    }


    public void Previous()
    {
        

        CarsToDisplay[ind].SetActive(false);

        ind=ind-1;

        // Wraps backward, so from index 0 the last car is shown.
        if (ind < 0)
        {
            ind = CarsToDisplay.Length-1;
        }

        CarsToDisplay[ind].SetActive(true);
        ActiveCar = CarsToDisplay[ind];

        setLockNText();
    }



    /// <summary>
    /// Cycles from 0 to 3 and is not reset when the shown car changes, so the saved colour index
    /// carries across cars.
    /// </summary>
    int colourInd = 0;

    public void NextColour()
    {
        colourInd = (colourInd + 1) % 4;

        ActiveCar.GetComponent<ShowRoomDisplay>().NextColour();
    }
	
}
