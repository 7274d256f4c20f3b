/*
 * Saves the chosen mom index to player preferences and swaps the mom and scene panels for baby
 * selection.
 */
using UnityEngine;

public class MomSelection : MonoBehaviour {

    public GameObject babySelection, sceneSelection, momSelection;


    public void momSelected(int index)
    {
        PanelTEst.instance.isChildActive = true;
        PlayerPrefs.SetInt("MomSelected", index);
        babySelection.SetActive(true);
        sceneSelection.SetActive(false);
        momSelection.SetActive(false);
    }
}
