using System;

//class responible for load Account information
[Serializable()]
public class GameAccount
{
    /// <summary>
    /// The parameterless constructor is needed by XmlSerializer.
    /// </summary>
    public GameAccount() { }

    /// <summary>
    /// Used for first-run accounts; the flag value is ignored.
    /// </summary>
    public GameAccount(bool manualIntialize)
    {
        //init when is first time
    }
}
