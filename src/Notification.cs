/*
 * Reveals the notification object and puts the given text on its Label.
 */
using UnityEngine;

public class Notification : MonoBehaviour
{
    public UILabel Label;

    public void MyText(string text)
    {
        gameObject.SetActive(true);

        Label.text = text;
    }
}
