/*
 * Keeps one persistent object that, when it first wakes, fetches the configured url with the
 * legacy WWW class and reports the outcome through two static events. Awake registers the instance
 * and starts the request, then a coroutine waits for it to finish, sets the received flag and
 * raises the matching event.
 */
using System.Collections;
using UnityEngine;

public class ServerRequest : MonoBehaviour {

    public delegate void DataRecived();
    public delegate void DataReciveFailed();

    public static event DataRecived OnDataRecived;
    public static event DataReciveFailed OnDataFailedToRecive;

    public enum CrossPromotionLocalImages
    {
        image1,
        image2,
        image3
    }

    public static ServerRequest instance;
    public string url;

    bool _isDataRecived;

    public bool HasServerRequestData
    {
        get { return _isDataRecived; }
    }

    public GameObject CrossPromotionGameObject;
    public static CrossPromotionLocalImages currentLocalImage;

    public int mainmenuDisplayCounter;

    void Awake()
    {
        // A later copy returns here without registering or requesting, so only the first instance
        // fetches.
        if (instance)
        {
            return;
        }
        DontDestroyOnLoad(gameObject);
        instance = this;

        LinkRequestToServer();
    }

    void LinkRequestToServer()
    {
        WWW www = new WWW(url);
        StartCoroutine(WaitForRequest(www));
    }

    IEnumerator WaitForRequest(WWW link)
    {
        // Suspends the coroutine until the download finishes, whether it succeeds or fails.
        yield return link;
        // A null error counts as success; the response text is only logged, not stored.
        if (link.error == null)
        {
            Debug.Log("Getting link Request from WWW Ok! *** jorin : " + link.text);
            _isDataRecived = true;
            OnDataRecived();//Event
        }
        else
        {
            _isDataRecived = false;
            OnDataFailedToRecive();
            Debug.Log("WWW Error: " + link.error);
        }
        link.Dispose();
    }

    void LoadNextLevel()
    {
        // Loads the scene at build index 1.
        Application.LoadLevel(1);
    }
}
