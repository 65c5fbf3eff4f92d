/*
 * Restarts the animation on every active object tagged CheerGirls when StartCheerGirls is called;
 * SharedInstance finds and caches the CheerGirls component.
 */
using UnityEngine;

public class CheerGirls : MonoBehaviour
{
    public GameObject[] cheerGirls;
    
    static CheerGirls _instance=null;
    
    void Start()
    {
    }
    
    public static	CheerGirls SharedInstance 
    {
        get 
        {
            if(_instance == null)
            {
                _instance = FindObjectOfType(typeof(CheerGirls)) as CheerGirls;
            }
            return _instance;
        } 
    }
    
    public void StartCheerGirls()
    {
        cheerGirls = GameObject.FindGameObjectsWithTag("CheerGirls");
        
        for(int i=0; i < cheerGirls.Length ; i++)
        {
            // Stop rewinds, so Play then starts the default clip from the beginning.
            cheerGirls[i].transform.GetComponent<Animation>().Stop();
            cheerGirls[i].transform.GetComponent<Animation>().Play();
        }
        
    }
}
