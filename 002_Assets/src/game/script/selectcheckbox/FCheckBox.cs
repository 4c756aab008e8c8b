/*
 * Shows one of two child objects for the selected and unselected states, keeping isSelect in step.
 */
using UnityEngine;

public class FCheckBox : MonoBehaviour
{
    public GameObject selectObj = null;
    public GameObject unSelectObj = null;
    public GameObject parent = null;
    public bool isSelect = false;

    void Start()
    {

    }

    void Update()
    {

    }

    public void Select()
    {
        isSelect = true;
        selectObj.SetActive(true);
        unSelectObj.SetActive(false);
    }

    public void UnSelect()
    {
        isSelect = false;
        selectObj.SetActive(false);
        unSelectObj.SetActive(true);
    }

    public void Click()
    {
        // The parent receives this object's name, so one handler can tell its boxes apart.
        parent.SendMessage("CheckBoxClick", name);
    }
}
