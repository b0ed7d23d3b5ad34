/*
 * Relays on-screen button and axis presses, each identified by Name, to CrossPlatformInputManager.
 * Fire and Sword presses are the exception: they go as messages to the object found by name in
 * Start. Pressing LB also flips an aiming flag and swaps which of the Jump and Fire objects is
 * active.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UnityStandardAssets.CrossPlatformInput
{
    public class ButtonHandler : MonoBehaviour
    {
        public GameObject Jump;
        public GameObject Fire;

        /// <summary>
        /// Starts false, so the first LB press enters aim and each later press flips it.
        /// </summary>
        private bool Aiming = false;

        public string Name;


        private GameObject Player;

        
        void Start()
        {
            // Fire and Sword presses rely on Player having been found here before they arrive.
            Player = GameObject.Find("3rdPersonController");
        }
        private void OnEnable()
        {

        }

        public void SetDownState()
        {
            Debug.Log("Down");
            if (Name != "Fire" && Name != "Sword")
            {
                CrossPlatformInputManager.SetButtonDown(Name);
                
                // Example: pressing LB twice first shows Fire and hides Jump, then shows Jump and
                // hides Fire again.
                if (Name == "LB")
                {
                    if (this.Aiming == true)
                    {
                        OutAim();
                        this.Aiming = !this.Aiming;
                    }
                    else
                    {
                        GoAim();
                        this.Aiming = !this.Aiming;
                    }
                    
                }
            }
            else
            {
                // The receiver is passed Name, so one method can tell Fire from Sword.
                Player.SendMessage("_InputDown", Name);
            }
        }


        public void SetUpState()
        {
            Debug.Log("Up");
            if (Name != "Fire" && Name != "Sword")
                CrossPlatformInputManager.SetButtonUp(Name);
            else
            {
                Player.SendMessage("_InputUp", Name);
            }
        }


        public void SetAxisPositiveState()
        {
            CrossPlatformInputManager.SetAxisPositive(Name);
        }


        public void SetAxisNeutralState()
        {
            // Resets the named axis to zero, undoing either directional state.
            CrossPlatformInputManager.SetAxisZero(Name);
        }


        public void SetAxisNegativeState()
        {
            CrossPlatformInputManager.SetAxisNegative(Name);
        }

        void GoAim()
        {
            this.Jump.SetActive(false);
            this.Fire.SetActive(true);
        }
        void OutAim()
        {
            this.Jump.SetActive(true);
            this.Fire.SetActive(false);
        }


    }
}
