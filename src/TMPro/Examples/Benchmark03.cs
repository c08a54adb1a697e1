/*
 * Spawns NumberOfNPC objects at the origin in Start, each showing a yellow "@" at size 96.
 * SpawnType 0 uses TextMeshPro; any other value uses the legacy TextMesh drawn with TheFont, so
 * the two renderers can be compared.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {

        public int SpawnType;
        public int NumberOfNPC = 12;
        public Font TheFont;

        void Awake()
        {

        }


        // Use this for initialization
        void Start()
        {

            for (int i = 0; i < NumberOfNPC; i++)
            {

                // Checked per iteration, but nothing changes SpawnType inside the loop, so a run
                // uses one renderer for every object.
                if (SpawnType == 0)
                {

                    // Create GameObjects with TextMeshPro components.
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);
                    TextMeshPro textMeshPro = go.AddComponent<TextMeshPro>();

                    textMeshPro.alignment = TextAlignmentOptions.Center;
                    textMeshPro.fontSize = 96;
                    textMeshPro.text = "@";
                    // Color32 takes bytes, so 255, 255, 0, 255 is opaque yellow.
                    textMeshPro.color = new Color32(255, 255, 0, 255);
                   
                }
                else
                {

                    // Create GameObjects with TextMesh components.
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);
                    TextMesh textMesh = go.AddComponent<TextMesh>();

                    // TheFont must be assigned whenever SpawnType is not 0, since its material and
                    // the font itself are read here.
                    textMesh.GetComponent<Renderer>().sharedMaterial = TheFont.material;
                    textMesh.font = TheFont;
                    textMesh.anchor = TextAnchor.MiddleCenter;
                    textMesh.fontSize = 96;
                    textMesh.color = new Color32(255, 255, 0, 255);
                    textMesh.text = "@";
                   
                }
            }
           

        }
    }
}
