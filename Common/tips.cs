/*
 * Holds an array of tip strings and a cursor into it. It steps the cursor forward or back with
 * wraparound and returns the tip at the new position.
 */
using System;

namespace Common
{
    /// <summary>
    /// A list of tips together with the index of the tip being shown.
    /// </summary>
    [Serializable]
    public class Tips
    {
        private string[] tips;
        [NonSerialized]
        private int currentTip;

        public Tips()
        {
        }

        public Tips(string[] tips, int currentTip)
        {
            this.tips = tips;
            this.currentTip = currentTip;
        }

        public string[] TipList
        {
            get { return tips; }
            set { tips = value; }
        }

        public int CurrentTip
        {
            get { return currentTip; }
            set { currentTip = value; }
        }

        public string NextTip()
        {
            // An empty list returns this fixed message and leaves the cursor unchanged.
            if (tips.Length == 0)
                return "Tips list is empty";

            // With 3 tips, cursor 2 gives (2+1)%3 = 0.
            CurrentTip = (CurrentTip + 1) % tips.Length;

            return TipList[CurrentTip];
        }

        public string PreviousTip()
        {
            if (tips.Length == 0)
                return "Tips list is empty";

            if (CurrentTip > 0)
            {
                CurrentTip = (CurrentTip - 1) % tips.Length;
            }
            else
            {
                // From 0 the cursor wraps to the last tip, for example index 2 of 3.
                CurrentTip = tips.Length - 1;
            }

            return TipList[CurrentTip];
        }
    }
}
