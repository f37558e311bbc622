using UnityEngine;

public class ShowRoomDisplay : MonoBehaviour
{
    public int MyPrice;

    public GameObject[] Colours; // one object per colour, the first one shown

    int colourInd = 0;

    public void NextColour()
    {
        Colours[colourInd].SetActive(false);

        colourInd = (colourInd + 1) % Colours.Length;

        Colours[colourInd].SetActive(true);
    }
}
