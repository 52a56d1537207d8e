/*
 * Keeps a pool of chip objects. Awake creates pooledAmount inactive copies of the prefab under
 * this object, and GetPooledObject hands out one that is not active. The ReturnPooledObject
 * methods reparent, reset and deactivate chips to free them. Being inactive is what marks a chip
 * as free, so callers must activate what they take.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Casino
{
    public class CasinoChipSpawn : MonoBehaviour
    {
        public GameObject pooledObject;
        public int pooledAmount = 50;
        public bool willGrow = true;

        public List<GameObject> pooledObjects = new List<GameObject>();

        // Use this for initialization
        private void Awake()
        {
            for (int i = 0; i < pooledAmount; i++)
            {
                pooledObjects.Add(GenerateObject());
            }
        }

        public GameObject GetPooledObject()
        {
            // A slot whose object was destroyed is refilled with a fresh copy. Otherwise the first
            // inactive object is returned, still inactive.
            for (int i = 0; i < pooledObjects.Count; i++)
            {
                if (pooledObjects[i] == null)
                {
                    pooledObjects[i] = GenerateObject();
                    return pooledObjects[i];
                }
                else if (!pooledObjects[i].activeInHierarchy)
                {
                    return pooledObjects[i];
                }
            }
            // With no free slot, the pool grows by one child when willGrow is set and returns null
            // otherwise.
            if (willGrow)
            {
                GameObject obj = NGUITools.AddChild(gameObject, pooledObject);
                pooledObjects.Add(obj);
                return obj;
            }
            return null;
        }

        /// <summary>
        /// Frees every chip the pool knows of at once, wherever it is parented.
        /// </summary>
        public void ReturnPooledObject()
        {
            int count = 0;
            for (int i = 0; i < pooledObjects.Count; i++)
            {
                if (pooledObjects[i] != null)
                {
                    GameObject obj = pooledObjects[i];
                    obj.transform.parent = gameObject.transform;
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = Vector3.zero;
                    obj.SetActive(false);
                    count += 1;
                }
            }
            Debug.Log("ReturnPooledObject count: " + count + "; " + pooledObjects.Count);
        }

        public void ReturnPooledObject(GameObject chipObject)
        {
            chipObject.transform.parent = gameObject.transform;
            chipObject.transform.localScale = Vector3.one;
            chipObject.transform.localPosition = Vector3.zero;
            chipObject.SetActive(false);
            // A chip the pool did not list is added, and the check keeps entries unique.
            if (!pooledObjects.Contains(chipObject))
            {
                pooledObjects.Add(chipObject);
            }
        }

        private GameObject GenerateObject()
        {
            GameObject obj = Instantiate(pooledObject);
            obj.transform.parent = gameObject.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            obj.SetActive(false);
            return obj;
        }
    }
}
