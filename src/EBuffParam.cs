/*
 * Bundles a dbc Buff row with two floats, buffValue and continueTime.
 */
using dbc;

public class EBuffParam
{
    public Buff buff;

    public float buffValue;

    public float continueTime;
}
