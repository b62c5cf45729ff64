/*
 * Lets a garage object be rotated by swiping: every frame it asks the assigned SwipeHandler to
 * update its swipe state and then rotate this object's transform.
 */
using UnityEngine;
using Assets.Source.UI.Components;

namespace Assets.Source.GarageSystem {
	public class GarageMaster : MonoBehaviour {

		public SwipeHandler swipeHandler;

		public void Update () 
		{
			updateSwipeRotation();
		}

		private void updateSwipeRotation()
		{
			Transform targetTransform = transform;

			swipeHandler.updateSwipe();
			// The transform is passed by ref through a local copy, so the handler works on this
			// object's own Transform reference.
			swipeHandler.rotateObject(ref targetTransform);
		}


		ushort getNewStatsValue(ushort currentVal, ushort percentage, ushort maxValue)
		{
			float maxPercentage = 100;
			// Here result always equals percentage, so the method adds percentage to currentVal
			// and clamps it to maxValue; for example, 50 plus 20 with a maximum of 60 returns 60.
			float result = (maxPercentage * percentage / maxPercentage);
			float roundedRes = Mathf.RoundToInt(result);
			currentVal += (ushort)roundedRes;
			currentVal = (ushort)Mathf.Clamp(currentVal, 0, maxValue);
			return currentVal;
		}
	}

}
