// Stand-in for the ExitGames.Client.Photon library that ships with PUN: only its Hashtable, so the namespace exists.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object>
    {
    }
}
