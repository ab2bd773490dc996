/*
 * Empty concrete subclass, so the abstract ButtonBase can be attached as a component.
 */
using IxlaVel.Gaming.Engine;

public class Button : ButtonBase 
{
}
