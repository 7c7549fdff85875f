/*
 * Keeps a pool of track pieces keyed by type and visual variant. GetPiece reuses a pooled piece
 * whose GameObject is inactive, and otherwise instantiates the prefab at visualIndex from the list
 * that Prefabs picks. Start finds the runner's PlayerMotor and the spawners once and has each one
 * spawn. Update then despawns and drops any spawner the runner has passed by more than
 * despawnDistance, so only spawners found at Start are ever tracked.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the prefab variants of every piece type and a pool of the pieces made from them. At scene
/// start every PieceSpawner spawns; a spawner the runner has passed by despawnDistance despawns, so
/// its piece goes back to the pool.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance { set; get; }

    public List<Piece> roadjumps = new List<Piece>();
    public List<Piece> roadslides = new List<Piece>();
    public List<Piece> trains = new List<Piece>();
    public List<Piece> roadramps = new List<Piece>();
    public List<Piece> cars = new List<Piece>();
    public List<Piece> buses = new List<Piece>();
    public List<Piece> railjumps = new List<Piece>();
    public List<Piece> railramps = new List<Piece>();
    public List<Piece> railslides = new List<Piece>();
    public List<Piece> trains4 = new List<Piece>();
    public List<Piece> trains2 = new List<Piece>();
    public List<Piece> trainsslow = new List<Piece>();
    public List<Piece> trainsfast = new List<Piece>();
    public List<Piece> coinsline = new List<Piece>();
    public List<Piece> coinsleftcurve = new List<Piece>();
    public List<Piece> coinsrightcurve = new List<Piece>();
    public List<Piece> coinslinearc = new List<Piece>();
    public List<Piece> flickeringstrain = new List<Piece>();
    public List<Piece> busesslow = new List<Piece>();
    public List<Piece> busesfast = new List<Piece>();
    public List<Piece> buses4 = new List<Piece>();
    public List<Piece> busesfallers = new List<Piece>();
    public List<Piece> coneshurdle = new List<Piece>();
    public List<Piece> fooditems = new List<Piece>();

    /// <summary>
    /// How far behind the runner a spawner may fall before its piece is handed back.
    /// </summary>
    public float despawnDistance = 30f;

    /// <summary>
    /// Every piece ever made, in use or not. A piece counts as free only while its GameObject is
    /// inactive, so GetPiece keeps returning the same piece until something activates it.
    /// </summary>
    private List<Piece> pieces = new List<Piece>();
    private List<PieceSpawner> spawners = new List<PieceSpawner>();
    private PlayerMotor motor;

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Update reads motor every frame, so the scene needs a PlayerMotor, or Update throws.
        motor = FindObjectOfType<PlayerMotor>();
        // FindObjectsOfType skips inactive objects, so a spawner that is inactive at Start is
        // never spawned or despawned here.
        spawners.AddRange(FindObjectsOfType<PieceSpawner>());
        foreach (PieceSpawner spawner in spawners)
        {
            spawner.Spawn();
        }
    }

    void Update()
    {
        // The loop runs backwards so that RemoveAt(i) only shifts entries already checked. Going
        // forward with 5 spawners, removing index 2 would move index 3 into slot 2, and the loop
        // would skip it.
        for (int i = spawners.Count - 1; i >= 0; i--)
        {
            // Only z counts. With the runner at z=100, a spawner at z=65 is 35 behind and
            // despawns, while one at z=70 is exactly 30 behind and stays.
            if (motor.transform.position.z - spawners[i].transform.position.z > despawnDistance)
            {
                spawners[i].Despawn();
                spawners.RemoveAt(i);
            }
        }
    }

    public Piece GetPiece(PieceType type, int visualIndex)
    {
        Piece piece = pieces.Find(p => p.type == type && p.visualIndex == visualIndex && !p.gameObject.activeSelf);
        if (piece == null)
        {
            // A visualIndex outside that list throws ArgumentOutOfRangeException, and nothing is
            // added to the pool.
            piece = Instantiate(Prefabs(type)[visualIndex]);
            // Stamping type and visualIndex on the copy is what lets the Find above match it on
            // later calls, whatever the prefab's own fields hold.
            piece.type = type;
            piece.visualIndex = visualIndex;
            pieces.Add(piece);
        }
        return piece;
    }

    List<Piece> Prefabs(PieceType type)
    {
        switch (type)
        {
            case PieceType.roadjump: return roadjumps;
            case PieceType.roadslide: return roadslides;
            case PieceType.train: return trains;
            case PieceType.roadramp: return roadramps;
            case PieceType.car: return cars;
            case PieceType.bus: return buses;
            case PieceType.railjump: return railjumps;
            case PieceType.railramp: return railramps;
            case PieceType.railslide: return railslides;
            case PieceType.train4: return trains4;
            case PieceType.train2: return trains2;
            case PieceType.trainslow: return trainsslow;
            case PieceType.trainfast: return trainsfast;
            case PieceType.coinline: return coinsline;
            case PieceType.coinleftcurve: return coinsleftcurve;
            case PieceType.coinrightcurve: return coinsrightcurve;
            case PieceType.coinlinearc: return coinslinearc;
            case PieceType.flickeringtrain: return flickeringstrain;
            case PieceType.busslow: return busesslow;
            case PieceType.busfast: return busesfast;
            case PieceType.bus4: return buses4;
            case PieceType.busfallers: return busesfallers;
            case PieceType.ConeHurdle: return coneshurdle;
            // foodItem lands here, and so does any value not listed above.
            default: return fooditems;
        }
    }
}
