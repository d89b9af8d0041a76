/*
 * Builds five character records from localized strings and reads their unlock state from
 * PlayerPrefs. It then asks theSceneScripts on this object to load its character array. Each
 * character constructor first registers itself with the theSceneScripts found by object name, so
 * all five are registered before loadCharacterArray runs.
 */
using UnityEngine;

namespace theWalk
{
    public class Characters : MonoBehaviour
    {
        character char1, char2, char3, char4, char5;

        // Use this for initialization
        void Awake()
        {
        }

        public bool getCharUnlocked(int i)
        {
            // A missing key reads as 0, which means locked; any other stored value means unlocked,
            // e.g. key "2locked".
            if (PlayerPrefs.GetInt(i + "locked", 0) == 0)
                return false;
            else
                return true;
        }

        public void loadCharacters(Lang langSelected)
        {

            // Character 1 is always unlocked and costs 0; the others cost 250 up to 1500 currency.
            char1 = new character(1f, langSelected.getString("char1Name"), langSelected.getString("char1Info"), 1f, 1f, 30, true, "", 0);
            char2 = new character(1f, langSelected.getString("char2Name"), langSelected.getString("char2Info"), 1f, 1.2f, 25, getCharUnlocked(2), "", 250);
            char3 = new character(1f, langSelected.getString("char3Name"), langSelected.getString("char3Info"), 1f, .8f, 35, getCharUnlocked(3), "", 750);
            char4 = new character(1.8f, langSelected.getString("char4Name"), langSelected.getString("char4Info"), .8f, 1f, 30, getCharUnlocked(4), "", 1000);
            char5 = new character(.8f, langSelected.getString("char5Name"), langSelected.getString("char5Info"), 1.5f, 1f, 30, getCharUnlocked(5), "", 1500);
            transform.GetComponent<theSceneScripts>().loadCharacterArray();
        }
    }
}
