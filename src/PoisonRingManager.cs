using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The poison ring. GameMain fills the plan: ring n's centre is bigPosList[n-1] and the next ring's centre
/// smallPosList[n-1]. Started, each ring stands for its motionlessTime, then moves and shrinks to the next over its
/// mobileTime; the last ring stays. bPosSpr marks the ring now (CurScale its radius), sPosSpr the next.
/// </summary>
public class PoisonRingManager : Singleton<PoisonRingManager>
{
    public List<Vector3> bigPosList = new List<Vector3>();
    public List<Vector3> smallPosList = new List<Vector3>();
    public GameObject bPosSpr;
    public GameObject sPosSpr;
    // 0 until the ring starts: everyone counts as inside.
    public int maxRing;
    public int curRing;
    public PoisonRingInfoData bigRingInfoData;
    public PoisonRingInfoData smallRingInfoData;

    float _curScale;
    public float CurScale
    {
        get { return _curScale; }
    }

    public void StartPoisonRing()
    {
        StopAllCoroutines();
        maxRing = Singleton<DataManager>.Instance.poisonRingInfoList.MaxRing;
        StartCoroutine(RingLogic());
    }

    IEnumerator RingLogic()
    {
        PoisonRingInfoList list = Singleton<DataManager>.Instance.poisonRingInfoList;
        for (curRing = 1; curRing < maxRing; curRing++)
        {
            bigRingInfoData = list.GetPoisonRingInfoById(curRing);
            smallRingInfoData = list.GetPoisonRingInfoById(curRing + 1);
            Vector3 bigPos = bigPosList[curRing - 1];
            Vector3 smallPos = smallPosList[curRing - 1];
            bPosSpr.transform.position = bigPos;
            sPosSpr.transform.position = smallPos;
            _curScale = bigRingInfoData.radius;
            yield return new WaitForSeconds(bigRingInfoData.motionlessTime);
            for (float time = 0; time < bigRingInfoData.mobileTime; time += Time.deltaTime)
            {
                float t = time / bigRingInfoData.mobileTime;
                bPosSpr.transform.position = Vector3.Lerp(bigPos, smallPos, t);
                _curScale = Mathf.Lerp(bigRingInfoData.radius, smallRingInfoData.radius, t);
                yield return null;
            }
        }
        bigRingInfoData = smallRingInfoData = list.GetPoisonRingInfoById(maxRing);
        bPosSpr.transform.position = sPosSpr.transform.position;
        _curScale = bigRingInfoData.radius;
    }
}
