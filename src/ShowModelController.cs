/*
 * Treats every direct child of this object as a viewable model and keeps exactly one visible,
 * starting with the first.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShowModelController : MonoBehaviour
{
    private List<Transform> models;
    // Start is called before the first frame update
    void Start()
    {
        models = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            models.Add(child);

            // Only child 0 stays active at start.
            child.gameObject.SetActive(i == 0);
        }
    }
    /// <summary>
    /// Activates the child that matches modelTransform and deactivates all others; a transform that
    /// is not a child hides every model.
    /// </summary>
    public void EnableModel(Transform modelTransform)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            bool isTargetModel = child == modelTransform;
            child.gameObject.SetActive(isTargetModel);
        }
    }
    public List<Transform> GetModels()
    {
        // Returns a new list, so callers cannot alter the controller's own list.
        return new List<Transform>(models);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
