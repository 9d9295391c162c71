/*
 * While the player is being guided and the map guide is looking for an item, Update redraws a
 * trail of marker objects every frame along the navigation-mesh path between this object's agent
 * and the local player. ShowNaveMeshPath asks the agent for a path, destroys the markers from the
 * previous redraw and places new ones along each path segment, keeping them in pathList. Markers
 * from the last redraw stay until ClearNaveMeshPath is called.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuideItemInfo : MonoBehaviour
{
    public UnityEngine.AI.NavMeshAgent agent;
    public GameObject itemPosObj;
    public EnumRefreshID refreshID;

    /// <summary>
    /// Markers from the latest redraw. This component destroys them before each redraw and in
    /// ClearNaveMeshPath.
    /// </summary>
    List<GameObject> pathList = new List<GameObject>();

    void Start()
    {
        
    }

    void Update()
    {
        // The singleton is checked first, so the guide flags are read only while the map guide UI
        // exists.
        if (Singleton<UIGuideInMap>.Instance != null)
        {
            if (PlayerData.Instance.isGuiding && Singleton<UIGuideInMap>.Instance.isFindItem == true)
            {
                ShowNaveMeshPath();
            }
        }
        
    }

    public void ClearNaveMeshPath()
    {
        for (int i = 0; i < pathList.Count; i++)
        {
            Destroy(pathList[i].gameObject);
        }
        pathList.Clear();
    }

    private void ShowNaveMeshPath()
    {
        Vector3 itemPos = transform.position;

        UnityEngine.AI.NavMeshPath path = new UnityEngine.AI.NavMeshPath();
        // If no path is found, the markers from the previous frame are left as they are.
        if (agent.CalculatePath(GameMain.Instance.localPlayerActor.transform.position, path))
        {
            Vector3[] corners = path.corners;

            Vector3 targetPos = corners[corners.Length - 1];
            targetPos.y = 15.2f;
            Vector3 targetDir = (targetPos - itemPos);

                for (int i = 0; i < pathList.Count; i++)
                {
                    Destroy(pathList[i].gameObject);
                }
                pathList.Clear();

                GameObject go;
                // Each pass handles the segment from corner i-1 to corner i, lifting the start
                // corner to a fixed height of 15.2. The first segment's markers are offset from
                // this object's own position rather than from the first corner.
                for (int i = 1; i < corners.Length; i++)
                {
                    corners[i - 1].y = 15.2f;
                    Vector3 startPos = corners[i - 1];
                    if (i > 1)
                    {
                        itemPos = startPos;
                    }
                    Vector3 endPos = corners[i];
                    
                    targetDir = Vector3.Normalize(endPos - startPos);

                    //生成路径点
                    for (int j = 1; j < (Vector3.Distance(endPos, startPos) / 2); j++)
                    {
                        go = Instantiate(GameMain.Instance.guidePath, (2 * j) * targetDir + itemPos, Quaternion.Euler(0, 180, 0)) as GameObject;
                        // Each marker starts at 180 degrees about Y, is turned by the angle
                        // Utils.GetAngle returns for the segment, then is raised 0.2 along its own
                        // up axis.
                        float angle = Utils.GetAngle(endPos, startPos);
                        go.transform.Rotate(new Vector3(0, angle, 0));
                        go.transform.Translate(new Vector3(0, 0.2f, 0), Space.Self);
                        pathList.Add(go);
                    }
                }
        }
    }
}
