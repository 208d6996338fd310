/*
 * Shows a title and message in a popup and destroys the popup object when its back button is
 * pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUp : MonoBehaviour
{
    public Text title_txt;
    public Text msg_txt;
    public Text btn_txt;

    public void InitPopUp(string title, string msg, string btnText, string backBtnAction)
    {
        title_txt.text = title;
        msg_txt.text = msg;
    }

    public void BackBtn()
    {
        Destroy(gameObject);
    }
}
