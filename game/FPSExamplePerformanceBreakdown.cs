/*
 * Builds a cube grid when the scene starts and, four seconds after Awake, asks an FPSGraphC
 * component on the same object to show performance. Awake starts the delay coroutine and Start
 * builds the cubes. The cubes are only placed and named; nothing here moves them.
 */
using System;
using System.Collections;
using UnityEngine;

public class FPSExamplePerformanceBreakdown : MonoBehaviour {


    private int animateCount = 6000;
    

    void Awake()
    {
        StartCoroutine(showGraph(4f));
    }

    void Start()
    {
        int cubeNum = 0;

        // Cube root of 6000 is about 18.17, which rounds to 18, so the grid holds 18³ = 5832 cubes
        // rather than exactly animateCount.
        int cubeXCount = Convert.ToInt32(Mathf.Pow(animateCount * 1f, 0.33333334f));

        for (int x = 0; x < cubeXCount; x++)
        {
            for (int y = 0; y < cubeXCount; y++)
            {
                for (int z = 0; z < cubeXCount; z++)
                {
                    GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Cube);

                    Destroy(cube.GetComponent(typeof(BoxCollider)));

                    Vector3 pos = new Vector3(x * 3, y * 3, z * 3);

                    cube.transform.position = pos;
                    cube.name = "cube" + cubeNum;

                    cubeNum++;
                }
            }
        }
    }


    private IEnumerator showGraph(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        // If this object has no FPSGraphC, the cast gives null and the next call throws.
        FPSGraphC fpsGraph = gameObject.GetComponent(typeof(FPSGraphC)) as FPSGraphC;
        fpsGraph.showPerformance();
    }

}
