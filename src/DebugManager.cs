/*
 * Developer shortcuts read each frame according to the current game state's name, plus an
 * on-screen overlay. In the menu, F9 toggles the bonus unlock; during gameplay, F1 enters
 * DebugState only on temple01 and F8 jumps straight to GameWinState. OnGUI stacks status labels
 * for god mode, camera control and object counts, each shown only while its flag is set.
 */
using UnityEngine;

public class DebugManager : MonoBehaviour
{

    private bool m_camera_control;
    private bool m_detect_leaks;

	
	void Update()
	{
        // The match is on the state's name string, so any state other than these two ignores all
        // keys.
        switch (CoreManager.Game.State.name)
        {
            case "Menu":
                if (CoreManager.Input.getKeyF9)
                    CoreManager.Gamedata.BonusUnlocked = !CoreManager.Gamedata.BonusUnlocked;
                break;
            case "Gameplay":
			if (CoreManager.Input.getKeyF1 && Application.loadedLevelName =="temple01")
			{
				CoreManager.Game.SetState(typeof(DebugState));
                    
                }
                if (CoreManager.Input.getKeyF2)
                {
                }
                if (CoreManager.Input.getKeyF3)
                {
                }
                if (CoreManager.Input.getKeyF6)
                {
                }
                if (CoreManager.Input.getKeyF7)
                {
                }
                if (CoreManager.Input.getKeyF8)
                    CoreManager.Game.SetState(typeof(GameWinState));
                break;
        }
    }

    /// <summary>
    /// Only toggles Camera components; unlike CameraManager.camSwap, it leaves the level timer and
    /// any CameraFSM untouched.
    /// </summary>
    private void camSwap(int currentCam)
    {
        foreach (GameObject cam in GameObject.FindGameObjectsWithTag("cam"))
            cam.GetComponent<Camera>().enabled = false;
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().enabled = false;

        if (currentCam == 0)
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().enabled = true;
        else
            GameObject.Find("Camera" + currentCam).GetComponent<Camera>().enabled = true;
    }

    private void ShowPhysicsWorld()
    {
        // Each renderer is flipped on its own, so mixed states stay mixed: with one child hidden
        // and one visible, a call swaps them.
        Renderer[] ren = GameObject.FindGameObjectWithTag("PhysicWorld").GetComponentsInChildren<Renderer>();

        foreach (Renderer x in ren)
            x.enabled = !x.enabled;

    }

    private void ShowVirtualWorld()
    {
        Renderer[] ren = GameObject.FindGameObjectWithTag("VirtualWorld").GetComponentsInChildren<Renderer>();

        foreach (Renderer x in ren)
            x.enabled = !x.enabled;
    }
	
    private void show_camcontrol()
    {
        if (m_camera_control) GUILayout.Label("Camera control activated.");
    }
    private void show_detect_leaks()
    {
        if (m_detect_leaks)
        {
            // Each count rescans all loaded objects of that type, including assets outside the
            // scene, and this happens on every OnGUI pass while leak detection is on.
            GUILayout.Label("All " + Resources.FindObjectsOfTypeAll(typeof(UnityEngine.Object)).Length);
            GUILayout.Label("Textures " + Resources.FindObjectsOfTypeAll(typeof(Texture)).Length);
            GUILayout.Label("AudioClips " + Resources.FindObjectsOfTypeAll(typeof(AudioClip)).Length);
            GUILayout.Label("Meshes " + Resources.FindObjectsOfTypeAll(typeof(Mesh)).Length);
            GUILayout.Label("Materials " + Resources.FindObjectsOfTypeAll(typeof(Material)).Length);
            GUILayout.Label("GameObjects " + Resources.FindObjectsOfTypeAll(typeof(GameObject)).Length);
            GUILayout.Label("Components " + Resources.FindObjectsOfTypeAll(typeof(Component)).Length);
        }
    }

    public void show_godcontrol()
    {
        if (Shaman_Controller.GodMode) GUILayout.Label("God Mode Activated.");    
    }
    void OnGUI()
    {
        // Labels are laid out by GUILayout in call order, so god mode always appears above the
        // other two lines.
        show_godcontrol();
        show_camcontrol();
        show_detect_leaks();
    }

}
