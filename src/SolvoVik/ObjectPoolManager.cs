/*
 * Hands out GameObjects for a prefab, reusing an inactive pooled copy when one exists and creating
 * a new one otherwise. Both Instantiate overloads search the shared usedObject list, call OnSpawn
 * on the ObjectPool they pick and add newly made objects to the list; the overload without
 * lifeTime passes -1 instead.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SolvoVik {
    public class ObjectPoolManager : MonoBehaviour {

        /// <summary>
        /// Holds each spawned object that carries an ObjectPool component; objects without one are
        /// never tracked or reused.
        /// </summary>
        private List<ObjectPool> usedObject;
        void Start() {
            usedObject = new List<ObjectPool>();
        }

        public GameObject Instantiate(GameObject prefab, Vector3 position, Quaternion rotation, float lifeTime) {
            // The list exists only after Start, so calls made before it return null.
            if (usedObject == null) {
                return null;
            }

            foreach (ObjectPool o in usedObject) {
                if (o != null) {
                    // Reuse needs the same prefab and Active false; destroyed entries compare
                    // equal to null and are skipped.
                    if (o.Prefab.gameObject == prefab.gameObject && !o.Active) {
                        o.OnSpawn(position, prefab.transform.localScale, rotation, prefab, lifeTime);
                        return o.gameObject;
                    }
                }
            }

            // A new copy takes the prefab's own rotation; the requested rotation reaches it only
            // through OnSpawn.
            var gameObj = UnityEngine.Object.Instantiate(prefab.gameObject, position, prefab.transform.rotation);
            ObjectPool objectPool = gameObj.GetComponent<ObjectPool>();
            if (objectPool != null) {
                objectPool.OnSpawn(position, gameObj.transform.localScale, rotation, prefab, lifeTime);
                usedObject.Add(objectPool);
            }
            return gameObj;
        }

        public GameObject Instantiate(GameObject prefab, Vector3 position, Quaternion rotation) {
            if (usedObject == null) {
                return null;
            }

            foreach (ObjectPool o in usedObject) {
                if (o != null) {
                    if (o.Prefab.gameObject == prefab.gameObject && !o.Active) {
                        o.OnSpawn(position, prefab.transform.localScale, rotation, prefab, -1);
                        return o.gameObject;
                    }
                }
            }

            var gameObj = UnityEngine.Object.Instantiate(prefab.gameObject, position, prefab.transform.rotation);
            ObjectPool objectPool = gameObj.GetComponent<ObjectPool>();
            if (objectPool != null) {
                objectPool.OnSpawn(position, gameObj.transform.localScale, rotation, prefab, -1);
                usedObject.Add(objectPool);
            }
            return gameObj;
        }
    }
}
