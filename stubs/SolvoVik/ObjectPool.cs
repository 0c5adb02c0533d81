// Replacement of the weapon kit's ObjectPool: the component ObjectPoolManager reuses. OnSpawn places
// and shows the instance; it goes back to the pool (inactive, Active false) when its life time ends
// or anything deactivates it.
using UnityEngine;

namespace SolvoVik
{
    public class ObjectPool : MonoBehaviour
    {
        // The prefab this instance was made from (ObjectPoolManager matches on it).
        public GameObject Prefab;
        // True while spawned; false once back in the pool.
        public bool Active;

        private float lifeTime = -1f;
        private float spawnTime;

        /// <summary>Places, scales and shows the instance; a lifeTime of 0 or less keeps it out until deactivated.</summary>
        public void OnSpawn(Vector3 position, Vector3 scale, Quaternion rotation, GameObject prefab, float lifeTime)
        {
            Prefab = prefab;
            transform.position = position;
            transform.localScale = scale;
            transform.rotation = rotation;
            this.lifeTime = lifeTime;
            spawnTime = Time.time;
            Active = true;
            gameObject.SetActive(true);
        }

        void Update()
        {
            if (Active && lifeTime > 0 && Time.time >= spawnTime + lifeTime)
            {
                gameObject.SetActive(false);
            }
        }

        void OnDisable()
        {
            Active = false;
        }
    }
}
