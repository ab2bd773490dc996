/*
 * Attaches the LevelCompleteBase behaviour unchanged; the constructor only calls the base.
 */
using UnityEngine;
using IxlaVel.Gaming.Engine;
using IxlaVel.Gaming.CrossWord;
using IxlaVel.Miscellaneous;
using IxlaVel.Gaming;
using Prime31;

public class LevelComplete :LevelCompleteBase
{
	public LevelComplete():base()
	{
	}
}
