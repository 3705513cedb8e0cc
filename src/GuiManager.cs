/*
 * A canvas singleton that spawns GUI panels from prefabs set in the inspector. Most Get methods
 * instantiate a prefab, parent it under the canvas while keeping its local layout, and pass its
 * Buttons to GUIAudioController; some then hand data to a component on the new object. The small
 * waiter is the exception: it is parented to a transform the caller gives and gets no button
 * setup. The spider bar appears only after a two-second task.
 */
using UnityEngine;
using UnityEngine.UI;
using Ingame;

namespace Forestry
{
	[RequireComponent(typeof(Canvas))]
	public class GuiManager : Singleton<GuiManager>
	{		
		#region GUI Prefabs
		[Header("GUI Prefabs")]
		public ChildCheck childCheckPrefab;
		public GameObject aboutPrefab;
		public GameObject localizationPrefab;
		public GameObject gameGuiPrefab;
		public GameObject mapGuiPrefab;
		public GameObject starsMenuPrefab;    
        public GameObject waiterPrefab;

        public GameObject waiterFullscreenPrefab;
		public GameObject mInternetPrefab;
		public GameObject mExit;
		public GameObject levelDownPrefab;
		public GameObject helpPrefab;
		public GameObject endGamePrefab;
		public GameObject selectSharePrefab;
		public GameObject shareScreenShotPrefab;
		public GameObject waiterScreenUploadBar;
		public SocialSpiderBarGUIController socialSpiderBarPrefab;
		#endregion

		Canvas canvas;

		void Awake()
		{
			canvas = GetComponent<Canvas> ();
		}

		void Start(){
			// The main camera of the current scene is looked up in Start.
			canvas.worldCamera = Camera.main;
		}

		void PrepareGUI(GameObject guiObj)
		{
			// Passing false keeps the prefab's local position, rotation and scale under the canvas
			// rather than its world pose.
			guiObj.transform.SetParent (canvas.transform, false);
			// Hands every Button in the new panel, found recursively, to
			// GUIAudioController.PrepareButtons.
			Singleton<GUIAudioController>.Instance.PrepareButtons (guiObj.GetComponentsInChildren<Button> ());
		}

		public void GetShareScreenShot()
		{
			var obj = Instantiate (shareScreenShotPrefab);
			PrepareGUI (obj);
		}

		public delegate void GuiManagerDelegate();
		public void GetChildCheck(GuiManagerDelegate del)
		{
			var childCheck = Instantiate (childCheckPrefab);
			PrepareGUI (childCheck.gameObject);
			// The callback is stored in the ChildCheck's del field after the panel is placed.
			childCheck.del = del;
		}

		public void GetAboutMenu()
		{
			var obj = Instantiate (aboutPrefab);
			PrepareGUI (obj);
		}

		public void GetLocalizationMenu()
		{
			var obj = Instantiate (localizationPrefab);
			PrepareGUI (obj);
		}

		public void GetStarsMenu()
		{
			var obj = Instantiate (starsMenuPrefab);
			PrepareGUI (obj);
		}

		public GameObject GetWaiter(Transform target)
		{
			var obj = Instantiate (waiterPrefab);
			// This panel goes under the caller's transform, not the canvas, and is returned so the
			// caller holds it.
			obj.transform.SetParent (target, false);
			return obj;
		}

        public GameObject GetWaiterFullScreen()
        {
            var obj = Instantiate(waiterFullscreenPrefab);
            PrepareGUI(obj);
            // Unlike most other Get methods, this one returns the panel to the caller.
            return obj;
        }

		public void GetModalInternet()
		{
			var obj = Instantiate (mInternetPrefab);
			PrepareGUI (obj);
		}

		public void GetModalExit()
		{
			var obj = Instantiate (mExit);
			PrepareGUI (obj);
		}

		public void GetLevelDown()
		{
			var obj = Instantiate (levelDownPrefab);
			PrepareGUI (obj);
		}

		public void GetHelp(GameObject content)
		{
			var obj = Instantiate (helpPrefab);
			PrepareGUI (obj);

			var helpPanelController = obj.GetComponentInChildren<HelpPanelController> ();
			// The given content goes into the first HelpPanelController found in the new panel.
			helpPanelController.AddContent (content);
		}

		public void GetEndGame()
		{
			var obj = Instantiate (endGamePrefab);
			PrepareGUI (obj);
		}

		public void GetWaiterScreenUploadBar()
		{
			var obj = Instantiate (waiterScreenUploadBar);
			PrepareGUI (obj);
		}

		public void GetSocialSpiderBar(int countSpider)
		{
			// countSpider is captured by the delegate. The bar is prepared with it before it is
			// placed on the canvas two seconds later.
			Singleton<TaskManager>.Instance.AddTask (2.0f, delegate(Task t) {
				var obj = Instantiate (socialSpiderBarPrefab);
				obj.Prepare (countSpider);
				PrepareGUI (obj.gameObject);
			}, false);
		}

		public void GetMenu(bool map = false)
		{
			GameObject obj = null;
			// Autoplay forces the map GUI even when no map is requested.
			if (GlobalSettings.autoplay || map) {
				obj = Instantiate (mapGuiPrefab);
			} else {
				obj = Instantiate (gameGuiPrefab);
			}
			PrepareGUI (obj);
		}

		public void GetSelectShare(ShareController.ShareType shareType)
		{
			var obj = Instantiate (selectSharePrefab);
			PrepareGUI (obj);
			var shareController = obj.GetComponent<ShareController> ();
			// The share type goes to the ShareController on the new panel's root object.
			shareController.shareType = shareType;
		}
	}
}
