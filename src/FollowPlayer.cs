/*
 * Keeps the camera on the chosen player. Start places it at that player's position plus offset,
 * then LateUpdate moves it to the position plus half the offset.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public Transform[] lookAt;
    private PlayerMotor motor;
    public Vector3 offset = new Vector3(0.0f, 5.0f, -10.0f);
    public Vector3 rotation = new Vector3(35.0f, 0.0f, 0.0f);
    public Vector3 desiredPosition;
    int playerIndex;

    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.HasKey("playerIndex"))
        {
            playerIndex = PlayerPrefs.GetInt("playerIndex");
        }
        else
        {
            PlayerPrefs.SetInt("playerIndex", playerIndex);
        }
        transform.position = lookAt[playerIndex].position + offset;
        motor = FindObjectOfType<PlayerMotor>();
    }

    void LateUpdate()
    {
        desiredPosition = lookAt[playerIndex].position + offset / 2;
        // Lerp clamps 1.25 to 1, so the camera lands exactly on desiredPosition every frame.
        transform.position = Vector3.Lerp(transform.position, desiredPosition, 1.25f);
    }
}
