/*
 * Menu states: Play is set to zero, and each later member counts up by one.
 */
using UnityEngine;

namespace ClickerEngine
{
public enum MenuState
{
    Play = 0,
    Store,
    IAP,
    Chartboost,
    Upgrades,
    Customisation
}
}
