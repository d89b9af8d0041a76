/*
 * A plain data record for one playable character: walk speed, weight, multiplier, threshold, name,
 * info, unlock flag, unlock condition text and currency cost. Both constructors register the new
 * instance with the theSceneScripts component on the object named theSceneScripts. That object
 * must exist before any character is created, or the lookup returns null and the call throws.
 * Name, info, unlock condition and unlock flag have setters; the numeric fields are fixed after
 * construction.
 */
using UnityEngine;
using theWalk;

namespace theWalk
{
    public class character
    {
        float walkSpeed,weight,threshold,multiplier;
        string name,info,unlockNeed;
        bool unlocked;
        int unlockCurrencyNeeded;

        /// <summary>
        /// Defaults: speed 1, weight 1, multiplier 1, threshold 30, locked, cost 0.
        /// </summary>
        public character() {

            walkSpeed = 1;
            unlocked = false;
            name = "John Doe";
			multiplier = 1f;
            info = "He is no one";
            unlockNeed = "";
			weight = 1f;
			threshold = 30f;
            unlockCurrencyNeeded = 0;
            GameObject.Find("theSceneScripts").GetComponent<theSceneScripts>().addCharacter(this);

        }
        /// <summary>
        /// Parameter order is speed, name, info, weight, multiplier, threshold, unlock flag,
        /// condition, cost; Characters passes them by position.
        /// </summary>
        public character(float ws, string nm, string inf, float wght, float mult, float thres, bool isUnlocked, string unlockCase, int unlockCurrencyNeed) {
            walkSpeed = ws;
            name = nm;
            info = inf;
            weight = wght;
            multiplier = mult;
            threshold = thres;
            unlocked = isUnlocked;
            unlockNeed = unlockCase;
            unlockCurrencyNeeded = unlockCurrencyNeed;
            GameObject.Find("theSceneScripts").GetComponent<theSceneScripts>().addCharacter(this);
        }

        public float getWalkSpeed(){
            return walkSpeed;
        }
        public float getWeight()
        {
            return weight;
        }
		
		public float getMultiplier()
		{
			return multiplier;
		}
		
		public float getThreshold()
		{
			return threshold;
		}

        public string getName() {
            return name;
        }
        public string getInfo() {
            return info;
        }

        public bool getUnlocked() {
            return unlocked;
        }
        public string getUnlockNeed() {
            return unlockNeed;
        }

        public void setName(string nm) {
            name = nm;
        }
        public void setInfo(string inf) {
            info = inf;
        }

        public void setUnlockNeed(string unlckNeed) {
            unlockNeed = unlckNeed;
        }

        public int getCurrencyNeeded() {
            return unlockCurrencyNeeded;
        }

        public void setUnlocked(bool isUnlocked) {
            unlocked = isUnlocked;
        }

        /// <summary>
        /// This class is not a MonoBehaviour, so Unity never calls this Start or Update.
        /// </summary>
        void Start()
        {

        }

        void Update()
        {
        }
    }
}
