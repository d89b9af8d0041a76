using UnityEngine;

namespace theWalk
{
    public class langSetup : MonoBehaviour
    {
        public Lang LMan;

        // The strings and the characters are made as the scene wakes, so that theSceneScripts.Start
        // finds both.
        void Awake()
        {
            LMan = new Lang(Application.dataPath + "/Resources/lang.xml", "English");
            GetComponent<Characters>().loadCharacters(LMan);
        }
    }
}
