/*
 * Spawn picks a random variant of its configured PieceType from LevelManager, activates it and
 * parents it under this spawner, and Despawn hides it again. The switch only reads the size of the
 * LevelManager list matching type, so that the random index stays inside that list. Despawn needs
 * Spawn to have run first, since currentPiece is set only there.
 */
using UnityEngine;

public class PieceSpawner : MonoBehaviour
{
	public PieceType type;

	private Piece currentPiece;
	
	public void Spawn()
	{
		// If type has no case, or its list is empty, pieceCount stays 0 and Random.Range(0, 0)
		// returns 0, so index 0 is requested.
		int pieceCount = 0;

		switch (type)
		{
		case PieceType.roadjump:
			pieceCount = LevelManager.Instance.roadjumps.Count;
			break;
		case PieceType.roadslide:
			pieceCount = LevelManager.Instance.roadslides.Count;
			break;
		case PieceType.train:
			pieceCount = LevelManager.Instance.trains.Count;
			break;
		case PieceType.roadramp:
			pieceCount = LevelManager.Instance.roadramps.Count;
			break;
		case PieceType.car:
			pieceCount = LevelManager.Instance.cars.Count;
			break;
		case PieceType.bus:
			pieceCount = LevelManager.Instance.buses.Count;
			break;
		case PieceType.railjump:
			pieceCount = LevelManager.Instance.railjumps.Count;
			break;
		case PieceType.railramp:
			pieceCount = LevelManager.Instance.railramps.Count;
			break;
		case PieceType.railslide:
			pieceCount = LevelManager.Instance.railslides.Count;
			break;
		case PieceType.train4:
			pieceCount = LevelManager.Instance.trains4.Count;
			break;
		case PieceType.train2:
			pieceCount = LevelManager.Instance.trains2.Count;
			break;
		case PieceType.trainslow:
			pieceCount = LevelManager.Instance.trainsslow.Count;
			break;
		case PieceType.trainfast:
			pieceCount = LevelManager.Instance.trainsfast.Count;
			break;
		case PieceType.coinline:
			pieceCount = LevelManager.Instance.coinsline.Count;
			break;
		case PieceType.coinleftcurve:
			pieceCount = LevelManager.Instance.coinsleftcurve.Count;
			break;
		case PieceType.coinrightcurve:
			pieceCount = LevelManager.Instance.coinsrightcurve.Count;
			break;
		case PieceType.coinlinearc:
			pieceCount = LevelManager.Instance.coinslinearc.Count;
			break;
		case PieceType.flickeringtrain:
			pieceCount = LevelManager.Instance.flickeringstrain.Count;
			break;
		case PieceType.busslow:
			pieceCount = LevelManager.Instance.busesslow.Count;
			break;
		case PieceType.busfast:
			pieceCount = LevelManager.Instance.busesfast.Count;
			break;
		case PieceType.bus4:
			pieceCount = LevelManager.Instance.buses4.Count;
			break;
		case PieceType.busfallers:
			pieceCount = LevelManager.Instance.busesfallers.Count;
			break;
		case PieceType.ConeHurdle:
			pieceCount = LevelManager.Instance.coneshurdle.Count;
			break;
		case PieceType.foodItem:
			pieceCount = LevelManager.Instance.fooditems.Count;
			break;

		}

		// The integer Random.Range excludes its upper bound, so a count of 4 yields an index from
		// 0 to 3.
		currentPiece = LevelManager.Instance.GetPiece(type, Random.Range(0, pieceCount));
		currentPiece.gameObject.SetActive(true);
		// Passing false for worldPositionStays keeps the piece's local position, rotation and
		// scale, so it is placed relative to this spawner.
		currentPiece.transform.SetParent(transform, false);
	}
	
	public void Despawn()
	{
		// This only deactivates the piece; it stays parented here and currentPiece keeps referring
		// to it.
		currentPiece.gameObject.SetActive(false);
	}
}
