/*
 * Relays animation events from the animated object to its owning character controller. Each public
 * method takes the event's int parameter and calls the identically named method on Owner, but only
 * when Owner is assigned and its AnimationEventRecived flag is true; otherwise the event is
 * silently dropped. Unity invokes animation events by function name on components of the object
 * that plays the clip, so renaming any method here breaks the clip events that target it.
 */
using UnityEngine;

public class AnimationEventReciverInterface : MonoBehaviour {
    /// <summary>
    /// Must be assigned before any event can be delivered; while it is null every method below does
    /// nothing. The AnimationEventRecived flag on it acts as one gate that mutes all relayed events
    /// at once.
    /// </summary>
    public iCharacterControllerBaseInterface Owner;

    /// <summary>
    /// The null check comes first and &amp;&amp; short-circuits, so the flag is never read through
    /// a null reference.
    /// </summary>
    public void ActionCheckPoint(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCheckPoint(intPar);
        }
    }

    public void ActionAnimationStart(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionAnimationStart(intPar);
        }
    }

    public void ActionAnimationStop(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionAnimationStop(intPar);
        }
    }

    /// <summary>
    /// Damage start and stop are forwarded independently, so the owner only sees a matched pair if
    /// both events fire while the flag stays true; a flag change between them delivers just one of
    /// the two.
    /// </summary>
    public void ActionDamageStart(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionDamageStart(intPar);
        }
    }

    public void ActionDamageStop(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionDamageStop(intPar);
        }
    }

    /// <summary>
    /// Same gate as the others; the parameter is passed through unchanged and its meaning is left
    /// to the owner.
    /// </summary>
    public void SkillShoot(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.SkillShoot(intPar);
        }
    }

    /// <summary>
    /// The nineteen numbered common events all follow this one pattern and differ only in which
    /// owner method they call, letting clips trigger generic hooks by number.
    /// </summary>
    public void ActionCommonEvent01(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent01(intPar);
        }
    }

    public void ActionCommonEvent02(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent02(intPar);
        }
    }

    public void ActionCommonEvent03(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent03(intPar);
        }
    }

    public void ActionCommonEvent04(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent04(intPar);
        }
    }

    public void ActionCommonEvent05(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent05(intPar);
        }
    }

    public void ActionCommonEvent06(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent06(intPar);
        }
    }

    public void ActionCommonEvent07(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent07(intPar);
        }
    }

    public void ActionCommonEvent08(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent08(intPar);
        }
    }

    public void ActionCommonEvent09(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent09(intPar);
        }
    }

    public void ActionCommonEvent10(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent10(intPar);
        }
    }

    public void ActionCommonEvent11(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent11(intPar);
        }
    }

    public void ActionCommonEvent12(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent12(intPar);
        }
    }

    public void ActionCommonEvent13(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent13(intPar);
        }
    }

    public void ActionCommonEvent14(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent14(intPar);
        }
    }

    public void ActionCommonEvent15(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent15(intPar);
        }
    }

    public void ActionCommonEvent16(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent16(intPar);
        }
    }

    public void ActionCommonEvent17(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent17(intPar);
        }
    }

    public void ActionCommonEvent18(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent18(intPar);
        }
    }

    public void ActionCommonEvent19(int intPar) {
        if (Owner != null && Owner.AnimationEventRecived) {
            Owner.ActionCommonEvent19(intPar);
        }
    }

}
