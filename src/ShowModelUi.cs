using UnityEngine;

public class ShowModelUi : MonoBehaviour
{
    [SerializeField]
    private ShowModelButton buttonPrefab;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a ShowModelController in the scene whose Start has already run, because GetModels
        // copies the list built there.
        var models = FindObjectOfType<ShowModelController>().GetModels();
        foreach(var model in models) 
        {
            CreateButtonForModel(model);
        }
    }
    private void CreateButtonForModel(Transform model)
    {
        var button = Instantiate(buttonPrefab);
        button.transform.SetParent(transform, false);
        button.SetObjectToShow(model);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
