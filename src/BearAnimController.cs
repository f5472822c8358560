using UnityEngine;

public class BearAnimController : MonoBehaviour
{
    public void Awake()
    {
        Animation component = GetComponent<Animation>();
        // Plays "Run" at 31% speed. Indexing a clip name the Animation doesn't have returns null,
        // and this line then throws.
        component["Run"].speed = 0.31f;
        component.Play("Run");
    }
    
    public void Update()
    {

    }

}
