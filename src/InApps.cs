/*
 * Concrete in-app component that adds nothing to what InAppsBase defines.
 */
using UnityEngine;
using IxlaVel.Gaming.CrossWord;

public class InApps : InAppsBase
{
}
