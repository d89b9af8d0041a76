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
            theSceneScripts my_scene_script_obj = GameObject.Find("theSceneScripts").GetComponent<theSceneScripts>();
            my_scene_script_obj.addCharacter(this);

        }
        public character(float ws, string nm, string inf, float wght, float mult, float thres, bool locked, string unlockCase, int unlockCurrencyNeed) {
            walkSpeed = ws;
            name = nm;
            info = inf;
            weight = wght;
            multiplier = mult;
            threshold = thres;
            theSceneScripts my_scene_script_obj = GameObject.Find("theSceneScripts").GetComponent<theSceneScripts>();
            unlocked = locked;
            unlockNeed = unlockCase;
            unlockCurrencyNeeded = unlockCurrencyNeed;
            my_scene_script_obj.addCharacter(this);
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
        public void getInfo(string inf) {
            info = inf;
        }

        public void setUnlockNeed(string unlckNeed) {
            unlockNeed = unlckNeed;
        }

        public int getCurrencyNeeded() {
            return unlockCurrencyNeeded;
        }

        public void setUnlocked(bool locked) {
            unlocked = locked;
        }

        void Start()
        {

        }

        void Update()
        {
        }
    }
}
