using UnityEngine;

public class FlotingTextDriver : MonoBehaviour
{
    public FloatingText _ft;
    public GameObject _target;
    public UIFont font;
    public Transform parent;
    public void OnClick()
    {
        
         // Each click clones the prefab in _ft: _ft names the clone while it is set up, then the
         // prefab again (the clone goes when its tween ends).
         FloatingText prefab = _ft;
         _ft = FloatingText.Instantiate(_ft);
        _ft.SpawnAt(_target, _ft.transform.localScale, parent);
        _ft.Init("Evil II",Color.black, _target);
        _ft.FollowTarget = false;
        
        // The text drifts 100 units up from the origin over ten seconds and does not follow the
        // target.
        _ft.TPosition.duration = 10.0f;
        _ft.TPosition.from = new Vector3(0f,0f,0f);
        _ft.TPosition.to = Vector3.up*100;
        _ft = prefab;
    }
    
    // Use this for initialization
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    { 
    }
}
