/*
 * Holds scene references to the click handler, icons and labels of one generator button, for other
 * code to fill in.
 */
using UnityEngine;

public class GeneratorUIButton : MonoBehaviour
{
    public ButtonEventHandler BtnHandler;
    public UISprite CurrencyIcon;
    public UISprite GeneratorIcon;
    public UILabel CurrencyLabel;
    public UILabel GeneratorNameLabel;
    public UILabel ProductIncreaseLabel;
    public UILabel GPSStaticLabel;
    public UILabel LevelTextLabel;
    public UILabel CurrentLevelLabel;
}
