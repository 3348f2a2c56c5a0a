/*
 * Builds dotted analytics event names for menu buttons and sends them through the
 * SWRVE_EventsManager singleton, with a string payload when one is set. A name joins an optional
 * game mode, the prefix segments each followed by a dot, an optional named event and extra value,
 * and the lowercased suffix enum name. MenuButtonSWRVE sends its own event on touch when it has a
 * named event or a prefix, then sends each AdditionalSwrveEvent.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[System.Serializable]
public class AdditionalSwrveEvent
{
    public bool ExtraGameModeSpecifed = false;
    [SerializeField] public CustomizedPayload customizedPayload;
    public SWRVE_EventsManager.UiInterfaceSufix UIEventSufix;

    public List<string> PrefixArray = new List<string>();

    public string Prefix
    {
        get
        {
            // For example, PrefixArray ["shop","gold"] gives "shop.gold."; an empty list gives an
            // empty string.
            string result = string.Empty;
            for (int i = 0; i < PrefixArray.Count; i++)
            {
                result += PrefixArray[i];
                result += ".";
            }
            return result;
        }
    }


    public void Send()
    {
        string result = string.Empty;
        if (ExtraGameModeSpecifed)
        {
            result = LevelsManager.CurrentMode.ToString() + ".";
        }

        // An extra event with no prefix segments is not sent, even when a game mode is specified.
        if(PrefixArray.Count > 0)
        {
            // An empty payload list sends a plain UI event; otherwise the list goes through
            // PayloadsAssembler.
            if (customizedPayload.empty)
            {
                SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent(
                result + this.Prefix + UIEventSufix.ToString("G").ToLower());
            }
            else
            {
                SingletonBehaviour<SWRVE_EventsManager>.instance.UiEventWithPayload(
                    customizedPayload.payload,
                    result + this.Prefix + UIEventSufix.ToString("G").ToLower());
            }
        }

        

    }
}

[System.Serializable]
public class CustomizedPayload
{
    [SerializeField] public List<PayloadsType> list_of_payloads = new List<PayloadsType>();

    public bool empty { get { return list_of_payloads.Count == 0; } }

    public Dictionary<string, string> payload
    {
        get
        {
            // Returning null for an empty list lets callers choose the no-payload call.
            if (list_of_payloads.Count == 0) return null;
            return PayloadsAssembler.From_Array(list_of_payloads.ToArray());

        }
    }
}


public class MenuButtonSWRVE : MenuButton {
    public bool ExtraGameModeSpecifed = false;
    /// <summary>
    /// Protected and empty here; only a subclass can set it to add a segment before the suffix.
    /// </summary>
    protected string extraValue = string.Empty;

   
    public AdditionalSwrveEvent[] AdditionalSwrveEvents;

    public string SWRVE_NamedEvent;
	public string Prefix
	{
		get 
		{
			string result = string.Empty;
			for (int i = 0; i < PrefixArray.Count; i++) 
			{
				result += PrefixArray [i];
				result += ".";
			}
			return result;
		}
	}
    public SWRVE_EventsManager.UiInterfaceSufix UIEventSufix;

    [SerializeField] public CustomizedPayload customizedPayload;
    /// <summary>
    /// When set from code, this dictionary takes priority over the serialized payload list.
    /// </summary>
    public Dictionary<string, string> pure_payload;

    

    /// <summary>
    /// Returns pure_payload if it is not null; otherwise it returns the serialized list's payload,
    /// which is null when that list is empty.
    /// </summary>
    Dictionary<string, string> payload
    {
        get
        {
            if(pure_payload == null)
            {
                return this.customizedPayload.payload;
            }
            return pure_payload;
        }
    }

    public List<string> PrefixArray = new List<string>();

    public override void OnTouch()
    {
        string extraGameMode = string.Empty;
        if (ExtraGameModeSpecifed)
        {
            extraGameMode = LevelsManager.CurrentMode.ToString() + ".";
        }

        string result2 = string.Empty;

        if (!string.IsNullOrEmpty(extraValue))
        {
            result2 = extraValue + ".";
        }

        if (!string.IsNullOrEmpty(SWRVE_NamedEvent))
        {
            // For example, mode Career, prefix ["menu"], named event "play", no extra value and a
            // suffix named Click give "Career.menu.play.click".
            string result = extraGameMode + Prefix + SWRVE_NamedEvent + "." + result2 + UIEventSufix.ToString("G").ToLower();
            // The getter is read again for the send, so a list payload is rebuilt from the list on
            // each read.
            if (payload == null)
            {
                SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent(result);
            }
            else
            {
                SingletonBehaviour<SWRVE_EventsManager>.instance.UiEventWithPayload(payload, result);
            }
        }
        else if (PrefixArray.Count > 0)
        {
            // With no named event, the name is just the mode, the prefix, the extra value and the
            // suffix.
            string result = extraGameMode + Prefix + result2 + UIEventSufix.ToString("G").ToLower();
            if (payload == null)
            {
                SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent(result);
            }
            else
            {
                SingletonBehaviour<SWRVE_EventsManager>.instance.UiEventWithPayload(payload, result);
            }
        }


        // Runs after the main event, whichever branch was taken, including when nothing was sent.
        foreach (AdditionalSwrveEvent a in AdditionalSwrveEvents)
        {
            a.Send();
        }

        
    }

    
}
