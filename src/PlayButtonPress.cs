/*
 * Passes a UI button press on to the GameController's play delegate.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayButtonPress : MonoBehaviour
{

    public GameController myGameController;

    void Awake () {

    }

    public void ButtonPressed () {

        myGameController.ButtonPlayPressedDelegate.Invoke ();
    }
}
