// Stand-in for Unity's scene management and player loop: the scene's objects, its running coroutines,
// loading a scene from the list that the host registers, and one frame. It is not Unity.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Unity's build settings: the host registers a builder for each scene, in index order.
        public static readonly List<System.Action> scenesInBuild = new List<System.Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();

        public static int runningCoroutines => coroutines.Count;

        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject old in objects)
            {
                old.destroyed = true;
            }
            objects.Clear();
            coroutines.Clear();
            scenesInBuild[sceneBuildIndex]();
            Object.Awake(objects);
        }

        // One frame: Start for new behaviours, Update on active ones, then the coroutines that ran before it.
        public static void RunFrame()
        {
            var running = coroutines.ToList();
            var behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.SendMessage("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.gameObject.destroyed && b.gameObject.activeInHierarchy))
            {
                behaviour.SendMessage("Update");
            }
            foreach (var coroutine in running)
            {
                if (coroutine.owner.gameObject.destroyed || !coroutine.routine.MoveNext())
                {
                    coroutines.Remove(coroutine);
                }
            }
            Input.ReleaseMouseButtons();
        }
    }
}
