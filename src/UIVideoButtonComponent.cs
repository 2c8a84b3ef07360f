/*
 * Switches a video row between a spinning loading icon and its price label through the Loading
 * property.
 */
using UnityEngine;

public class UIVideoButtonComponent : MonoBehaviour
{
    public tk2dUIButton btn_Buy;
    public tk2dTextMesh lbl_Title;
    public tk2dTextMesh lbl_Desc;
    public tk2dTextMesh lbl_Price;

    public tk2dSprite spr_Icon;
    public tk2dSprite spr_Loading;

    private bool _Loading = false;

    public bool Loading
    {
        get { return _Loading; }
        // Every set, even to the same value, shows the spinner and hides the price while loading,
        // and does the reverse otherwise.
        set
        {
            _Loading = value;
            NotifyPropertyChanged("Loading");
        }
    }

    void Awake()
    {
        // Sets the starting state, with the spinner hidden and the price visible.
        Loading = false;
    }

    void Update()
    {
        // Spins at 360 degrees per second while loading.
        if(Loading)
            spr_Loading.gameObject.transform.Rotate(Vector3.back * Time.deltaTime * 360.0f);
    }

    void NotifyPropertyChanged(string property = null)
    {
        if(property == "Loading")
        {
            spr_Loading.gameObject.SetActive(Loading);
            lbl_Price.gameObject.SetActive(!Loading);
        }
    }
}
