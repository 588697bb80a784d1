/*
 * Reads the active toggle of a gear group, parses its object name into Gearval, asks PlayerManager
 * for a park check when the gear is 1, then calls the callback set through ReferenceToGear.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearTogglesUI : MonoBehaviour {
    public static GearTogglesUI Instance;
    public ToggleGroup GearToggles;
    public int Gearval;

    public delegate void GearReference();
    GearReference gearCall;

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // gearCall must be registered before this first read, two seconds after Start.
        Invoke("Call_after_Delay", 2.0f);
    }
    void Call_after_Delay()
    {
        GetActiveToggle(GearToggles);
    }
  

    public void GetActiveToggle(ToggleGroup group)
    {
        foreach (var toggle in group.ActiveToggles())
        {
            int.TryParse(toggle.name, out Gearval);
            if (Gearval == 1)
            {
                if (PlayerManager.staticscript != null)
                    PlayerManager.staticscript.ParkCheck();

            }
            gearCall();
            break;
        }
    }

    public void ReferenceToGear(GearReference callBack)
    {
        gearCall = callBack;
    }
}
