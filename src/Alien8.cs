/*
 * Handles left-button dragging of the object named "1.8", ignoring presses while any of the listed
 * GameManager panels is active. A press raycasts from gm.myCamera, saves the name in
 * gm.GameStringAlien[7], gives the object one AlienTrigger8 and stores the cursor-to-object offset
 * that later frames use to move it. Releasing ends the drag, calls gm.commonSharpsResetValues and
 * starts a per-frame sweep that destroys AlienTrigger8 on every object tagged "26".
 */
using UnityEngine;
using UnityEngine.UI;

public class Alien8 : MonoBehaviour
{
    public bool isMouseDrag;
    public bool mergeBool;
    public bool removeTriggerBool;

    private Vector3 screenPosition;
    private Vector3 offset;
    private GameObject target28;
    private GameManager gm;
    private bool temp;

    private void Start()
    {
        // Find GameManager instance
        gm = FindObjectOfType(typeof(GameManager)) as GameManager;
    }


    GameObject ReturnClickedObject(out RaycastHit hit)
    {
        GameObject target = null;
        Ray ray = gm.myCamera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray.origin, ray.direction * 10.0f, out hit))
        {
            target = hit.collider.gameObject;
        }

        return target;
    }

    // Update is called once per frame
    void Update()
    {
        // dragging
        if ((Input.GetMouseButtonDown(0)) && (!gm.speciesUpgradeOutfitShop.activeSelf && !gm.speciesPedia.activeSelf && !gm.settings.activeSelf && !gm.stats.activeSelf && !gm.NewNarwhalPopup.activeSelf && !gm.NarwhalFullPopUp.activeSelf && !gm.submarinePopUp.activeSelf && !gm.speciesUpgradeOutfitShopAlien.activeSelf && !gm.speciesUpgradeOutfitShopTitans.activeSelf && !gm.achivements.activeSelf && !gm.fusionBarPopUp.activeSelf && !gm.alienArrivePopup.activeSelf && !gm.AchivementPopupOkay.activeSelf && !gm.TitanPopup.activeSelf && !gm.titanSunPopup.activeSelf && !gm.mergePopup.activeSelf && !gm.holynarwhalPopup.activeSelf && !gm.alienNarwhalPopup.activeSelf && !gm.alienPopupyesNo.activeSelf && !gm.NewTitanPopup.activeSelf))
        {
            RaycastHit hit;
            target28 = ReturnClickedObject(out hit);
            if (target28 != null)
            {
                // The name must match exactly to start a drag. A different hit object still has
                // screenPosition and offset computed but is not moved.
                if (target28.name == "1.8")
                {
                    gm.GameStringAlien[7] = target28.name;

                    isMouseDrag = true;

                    // merge 
                    if (!mergeBool)
                    {
                        // mergeBool is cleared only on release, which limits each press to a
                        // single added trigger.
                        target28.AddComponent<AlienTrigger8>();
                        mergeBool = true;
                    }
                }
                screenPosition = gm.myCamera.WorldToScreenPoint(target28.transform.position);
                // The offset is the object's position minus the cursor's world point. An object at
                // (0,2,5) grabbed at (-1,2,5) gives (1,0,0), so it trails the cursor by that
                // amount instead of jumping to it.
                offset = target28.transform.position - gm.myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPosition.z));
            }

            // This is set even when the ray missed, so the cleanup below stays paused for the
            // whole press.
            removeTriggerBool = true;
        }

        // Handling release first means the cleanup below already runs in the same frame.
        if (Input.GetMouseButtonUp(0))
        {
            isMouseDrag = false;
            mergeBool = false;
            target28 = null;
            gm.commonSharpsResetValues();
            removeTriggerBool = false;
        }

        //remove
        if (!removeTriggerBool)
        {
            GameObject[] temptarget = GameObject.FindGameObjectsWithTag("26");
            foreach (GameObject s in temptarget)
            {
                Destroy(s.GetComponent<AlienTrigger8>());
            }
        }

        // dragging
        if (isMouseDrag)
        {
            // The z saved at press time fixes the camera distance, so only x and y follow the
            // cursor.
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPosition.z);
            Vector3 curPosition = gm.myCamera.ScreenToWorldPoint(curScreenPoint) + offset;
            if (target28 != null)
            {
                target28.transform.position = curPosition;
            }
        }
    }
}
