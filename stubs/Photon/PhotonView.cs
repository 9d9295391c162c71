// Stand-in for Photon PUN classic's PhotonView, RPCs and Photon.MonoBehaviour/PunBehaviour, with the local client as the only one.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
}

/// <summary>Parameter type of OnPhotonSerializeView; nothing is streamed with one client.</summary>
public class PhotonStream
{
}

public class PhotonMessageInfo
{
}

public class PhotonView : MonoBehaviour
{
    public int viewID;
    // Every view belongs to the one local client.
    public bool isMine { get { return true; } }

    /// <summary>Runs the [PunRPC] method on this object at once for every target that includes the local client; Others reach nobody.</summary>
    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered)
        {
            return;
        }
        parameters = parameters ?? new object[0];
        foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>())
        {
            MethodInfo method = FindRpc(mb.GetType(), methodName, parameters);
            if (method == null)
            {
                continue;
            }
            try
            {
                IEnumerator routine = method.Invoke(mb, parameters) as IEnumerator;
                if (routine != null)
                {
                    mb.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException);
            }
            return;
        }
        Debug.LogError("[Photon] RPC " + methodName + " with " + parameters.Length + " parameters: no matching [PunRPC] method on " + name);
    }

    static MethodInfo FindRpc(Type type, string methodName, object[] parameters)
    {
        for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (m.Name == methodName && m.IsDefined(typeof(PunRPC), true) && Fits(m.GetParameters(), parameters))
                {
                    return m;
                }
            }
        }
        return null;
    }

    // As in PUN, the arguments must match the parameters one for one; default values are not filled in.
    static bool Fits(ParameterInfo[] ps, object[] args)
    {
        if (ps.Length != args.Length)
        {
            return false;
        }
        for (int i = 0; i < ps.Length; i++)
        {
            Type pt = ps[i].ParameterType;
            if (args[i] == null ? pt.IsValueType : !pt.IsInstanceOfType(args[i]))
            {
                return false;
            }
        }
        return true;
    }
}

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView
        {
            get { return GetComponent<PhotonView>(); }
        }
    }

    /// <summary>PUN's base with the callbacks; here the callbacks are plain messages, so it adds nothing.</summary>
    public class PunBehaviour : MonoBehaviour
    {
    }
}
