/*
 * Reads the saved mission number when the scene starts, activates that mission's enemy cars and
 * hands the same array to GM, then shows a number of civilian cars that grows with the mission.
 * Enemy setup and civilian setup each read the "Mission" preference on their own, both defaulting
 * to 1.
 */
using UnityEngine;

public class MissionHandler : MonoBehaviour
{
    public GameObject[] EnemyCarL1M1;
    public GameObject[] EnemyCarsL1M2;
    public GameObject[] EnemyCarsL1M3;
    public GameObject[] EnemyCarsL1M4;
    public GameObject[] EnemyCarsL1M5;

    public GameObject[] CivilianCarsToDisplay;

    public GameManager GM;

	// Use this for initialization
	void Start ()
    {

        // Only missions 1 to 5 match a case; any other saved value activates no enemies and never
        // calls GM.AssignEnemies.
        switch (PlayerPrefs.GetInt("Mission", 1))
        {
            case 1:
                for (int i = 0; i < EnemyCarL1M1.Length; i++)
                {
                    EnemyCarL1M1[i].SetActive(true);
                }

                GM.AssignEnemies(EnemyCarL1M1);
                break;
            case 2:
                for (int i = 0; i < EnemyCarsL1M2.Length; i++)
                {
                    EnemyCarsL1M2[i].SetActive(true);
                }

                GM.AssignEnemies(EnemyCarsL1M2);

                break;
            case 3:
                for (int i = 0; i < EnemyCarsL1M3.Length; i++)
                {
                    EnemyCarsL1M3[i].SetActive(true);
                }

                GM.AssignEnemies(EnemyCarsL1M3);
                break;
            case 4:
                for (int i = 0; i < EnemyCarsL1M4.Length; i++)
                {
                    EnemyCarsL1M4[i].SetActive(true);
                }    

                GM.AssignEnemies(EnemyCarsL1M4);
                break;
            case 5:
                for (int i = 0; i < EnemyCarsL1M5.Length; i++)
                {
                    EnemyCarsL1M5[i].SetActive(true);
                }

                GM.AssignEnemies(EnemyCarsL1M5);
                break;
            
        }

        

        // Mission 1 shows no civilians and mission 2 shows the first two. Any higher value,
        // including one with no enemy case, shows the first two, plus the third on the "Snow"
        // level; for example, mission 4 on Snow activates indices 0, 1 and 2.
        if (PlayerPrefs.GetInt("Mission", 1) == 2)
        {
            CivilianCarsToDisplay[0].SetActive(true);
            CivilianCarsToDisplay[1].SetActive(true);
        }
        else if(PlayerPrefs.GetInt("Mission",1)>2)
        {
            CivilianCarsToDisplay[0].SetActive(true);
            CivilianCarsToDisplay[1].SetActive(true);

            if(Application.loadedLevelName=="Snow")
            CivilianCarsToDisplay[2].SetActive(true);

            
        }


        


	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
