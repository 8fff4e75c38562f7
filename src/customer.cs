using UnityEngine;
using DarkTonic.MasterAudio;
using DG.Tweening;

public class customer : baseCustomer {
    // Use this for initialization
    void Awake()
    {
        base.Awake();
    }
    void Start () {
        base.Start();
    }
    
    // Update is called once per frame
    void Update () {
        base.Update();
    }
}
