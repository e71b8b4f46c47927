/*
 * Keeps minimap icons in step with the world objects they stand for. The static mapObjs list is
 * shared by every instance. RegisterMapObject adds an owner with its own copy of an icon, and
 * RemoveMapObject drops the owner's entries and destroys their icons. Each frame, Update projects
 * every owner through the MapCamera-tagged camera into the rectangle of this object's first child.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapManager : MonoBehaviour {

    public class Map
    {
        public UnityEngine.UI.Image mapIcon { get; set; }
        public GameObject Owner { get; set; }
    }
    public static List<Map> mapObjs = new List<Map>(); 

    [HideInInspector]
    public GameObject[] mapObjects;
    [HideInInspector]
    public Camera mapCamera;
    [HideInInspector]
    public Transform playerPos;

    void Awake()
    {
        mapCamera = GameObject.FindGameObjectWithTag("MapCamera").GetComponent<Camera>();
        playerPos = GameObject.FindGameObjectWithTag("PlayerIcon").GetComponent<Transform>();
    }

    public static void RegisterMapObject(GameObject o, UnityEngine.UI.Image i)
    {
        UnityEngine.UI.Image icon = UnityEngine.Object.Instantiate(i);
        mapObjs.Add(new Map() 
        {
            Owner = o,
            mapIcon = icon
        });
    }

    public static void RemoveMapObject(GameObject o)
    {
        List<Map> newMapObjs = new List<Map>();
        // Entries are matched by owner, so duplicate registrations are all removed. The list is
        // refilled in place, so the same static List object stays shared.
        for (int i = 0; i < mapObjs.Count; i++)
        {
            if (mapObjs[i].Owner == o)
            {
                UnityEngine.Object.Destroy(mapObjs[i].mapIcon.gameObject);
            }
            else
            {
                newMapObjs.Add(mapObjs[i]);
            }
        }

        mapObjs.RemoveRange(0, mapObjs.Count);
        mapObjs.AddRange(newMapObjs);
    }

    void Update()
    {
        foreach (Map map in mapObjs)
        {
            Vector3 temp = mapCamera.WorldToViewportPoint(map.Owner.transform.position);
            map.mapIcon.transform.SetParent(transform);

            RectTransform mapParent = gameObject.transform.GetChild(0).GetComponent<RectTransform>();
            Vector3[] mc = new Vector3[4];
            mapParent.GetWorldCorners(mc);
            // The 0 to 1 viewport value is scaled to the panel, offset by its bottom-left corner,
            // then clamped to its edges: x 0.5 with width 200 and left edge 100 gives 200, while x
            // 1.5 clamps at the right edge.
            temp.x = Mathf.Clamp(temp.x*mapParent.rect.width + mc[0].x, mc[0].x, mc[2].x);
            temp.y = Mathf.Clamp(temp.y*mapParent.rect.height + mc[0].y, mc[0].y, mc[1].y);
            temp.z = 0;
            map.mapIcon.transform.position = temp;
        }
    }
}
