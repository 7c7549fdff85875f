using UnityEngine;
using UnityEngine.UI;

public class ShowModelButton : MonoBehaviour
{
    private Transform objectToShow;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(HandleButtonClick);
    }

    public void SetObjectToShow(Transform objectToShow)
    {
        this.objectToShow = objectToShow;
    }

    private void HandleButtonClick()
    {
        FindObjectOfType<ShowModelController>().EnableModel(objectToShow);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
