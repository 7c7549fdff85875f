/// <summary>
/// The kinds of track piece, one per LevelManager prefab list, in PieceSpawner's order.
/// </summary>
public enum PieceType
{
    roadjump,
    roadslide,
    train,
    roadramp,
    car,
    bus,
    railjump,
    railramp,
    railslide,
    train4,
    train2,
    trainslow,
    trainfast,
    coinline,
    coinleftcurve,
    coinrightcurve,
    coinlinearc,
    flickeringtrain,
    busslow,
    busfast,
    bus4,
    busfallers,
    ConeHurdle,
    foodItem
}
