/*
 * Concrete helpers component that takes all its behaviour unchanged from HelpersBase.
 */
using UnityEngine;
using System.Xml.Serialization;
using IxlaVel.Gaming.Engine;
using IxlaVel.Gaming.CrossWord;
using Prime31;

public class Helpers : HelpersBase
{


}
