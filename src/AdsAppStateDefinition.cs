/*
 * Saves small sets of app flags and counters in separate binary files under Unity's persistent
 * data path: ads, rate-us, having-fun, feedback, misc, in-game edit and saved games. Each sealed
 * definition keeps one static instance. Its getEntity loads the entity from disk the first time it
 * is called. If the file is missing or unreadable, getEntity creates a fresh default entity
 * instead. Callers change fields on the returned object and must then call saveEntity, because
 * nothing is written automatically. AppState gives static access to five of these definitions.
 * SaveGameAppStateDefinition adds two save slots that copy GameManager.currentGame in and out.
 */
using System;
using UnityEngine;

//---
public sealed class AdsAppStateDefinition : AppStateDefinition<AdsAppStateEntity> {

	/// <summary>
	/// Shared instance that callers use. getEntity loads through this field, so the cached entity
	/// lives on this object.
	/// </summary>
	public static AdsAppStateDefinition definition = new AdsAppStateDefinition();

	/// <summary>
	/// Returns the cached entity. The first call tries the file. If there is no file, or
	/// deserialization failed, it creates a new entity with both counters at 0. That new entity is
	/// kept in memory only until saveEntity is called.
	/// </summary>
	public override AdsAppStateEntity getEntity() {
		if(entity == null) {
			definition.tryLoadingEntity();
		}
		if(entity == null) {
			entity = new AdsAppStateEntity();
		}
		return entity;
	}

	protected override string getProductionStoragePath() {
		// Read only once per instance, because getStoragePathInternal caches the result. It is not
		// used when the debug path randomization is on.
		return Application.persistentDataPath + "/ads.gd";
	}
}
//---
[Serializable]
public class AdsAppStateEntity : AppStateEntitiy {

	public int numCompleted;
	public int numAttempted;

}
//---
public class AppState {

	/// <summary>
	/// Each accessor returns the same static instance on every call. The in-game-edit and save-game
	/// definitions are not listed here and are reached through their own static fields.
	/// </summary>
	public static AdsAppStateDefinition getAdsDefinition() {
		return AdsAppStateDefinition.definition;
	}

	public static RateUsAppStateDefinition getRateUsDefinition() {
		return RateUsAppStateDefinition.definition;
	}

	public static HavingFunAppStateDefinition getHavingFunDefinition() {
		return HavingFunAppStateDefinition.definition;
	}

	public static RequestFeedbackAppStateDefinition getRequestFeedbackDefinition() {
		return RequestFeedbackAppStateDefinition.definition;
	}

	public static RandoShitAppStateDefinition getRandoShitDefinition() {
		return RandoShitAppStateDefinition.definition;
	}
}
//---
public abstract class AppStateDefinition<T> {

	/// <summary>
	/// Subclasses supply the real file location. The base class asks for it at most once.
	/// </summary>
	protected abstract string getProductionStoragePath();
	/// <summary>
	/// Each subclass implements the same pattern: lazy load, then fall back to a new entity.
	/// </summary>
	public abstract T getEntity();

	// ---

	protected T entity;
	/// <summary>
	/// Null until the first save or load, then fixed for the life of the instance, so later changes
	/// to the debug flag have no effect.
	/// </summary>
	protected string filePath;

	/// <summary>
	/// Writes whatever entity holds now, so the edits callers made to the object from getEntity are
	/// what gets stored. File.Create replaces any existing file.
	/// </summary>
	public void saveEntity() {
		System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
		System.IO.FileStream file = System.IO.File.Create(getStoragePathInternal());
		bf.Serialize(file, entity);
		file.Close();
		file.Dispose();
	}

	/// <summary>
	/// Leaves entity untouched when the file does not exist. On any deserialization error, such as
	/// corrupt data or a type mismatch, it sets entity to default(T), which is null for these class
	/// types. getEntity then creates a fresh entity.
	/// </summary>
	protected void tryLoadingEntity() {
		if(!System.IO.File.Exists(getStoragePathInternal())) return;

		System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
		System.IO.FileStream file = System.IO.File.Open(getStoragePathInternal(), System.IO.FileMode.Open);
		try {
			entity = (T)bf.Deserialize(file);
		} catch {
			entity = default(T);
		}
		file.Close();
		file.Dispose();
	}

	/// <summary>
	/// Builds the path once. With the debug flag on, a random number is appended straight onto the
	/// persistent path with no separator, for example "&lt;dir&gt;" + 12345 gives
	/// "&lt;dir&gt;12345". Each instance then gets a new file, and files from earlier runs are not
	/// found.
	/// </summary>
	private string getStoragePathInternal() {

		if(filePath != null) {
			return filePath;
		}

		if(GameManager.DEBUG_randomizeStateDefinitionPaths) {
			// Unity's integer Random.Range excludes the upper bound, so the suffix is 0 to
			// int.MaxValue - 1.
			filePath = Application.persistentDataPath + UnityEngine.Random.Range(0, int.MaxValue);	
			return filePath;
		}

		filePath = getProductionStoragePath();
		return filePath;
		
	}

}
//---
public sealed class HavingFunAppStateDefinition : AppStateDefinition<HavingFunAppStateEntity> {

	public static HavingFunAppStateDefinition definition = new HavingFunAppStateDefinition();

	/// <summary>
	/// Same lazy load and default pattern as the other definitions.
	/// </summary>
	public override HavingFunAppStateEntity getEntity() {
		if(entity == null) {
			definition.tryLoadingEntity();
		}
		if(entity == null) {
			entity = new HavingFunAppStateEntity();
		}
		return entity;
	}

	protected override string getProductionStoragePath() {
		return Application.persistentDataPath + "/having_fun.gd";
	}
}
//---
[Serializable]
public class HavingFunAppStateEntity : AppStateEntitiy {

	/// <summary>
	/// Set by HavingFunCheckPoint when its overlay is shown, and also when the rate-us prompt has
	/// already been shown.
	/// </summary>
	public bool havingFunShown;
	public int rating;

}
//---
public sealed class InGameEditAppStateDefinition : AppStateDefinition<InGameEditAppStateEntity> {

	public static InGameEditAppStateDefinition definition = new InGameEditAppStateDefinition();

	/// <summary>
	/// Same lazy load and default pattern. A new entity starts with editBought false.
	/// </summary>
	public override InGameEditAppStateEntity getEntity() {
		if(entity == null) {
			definition.tryLoadingEntity();
		}
		if(entity == null) {
			entity = new InGameEditAppStateEntity();
		}
		return entity;
	}

	protected override string getProductionStoragePath() {
		return Application.persistentDataPath + "/ingameedit.gd";
	}
}
//---
[Serializable]
public class InGameEditAppStateEntity : AppStateEntitiy {

	public bool editBought;
	
}
//---
public class RandoShitAppStateDefinition : AppStateDefinition<RandoShitAppStateEntity> {

	public static RandoShitAppStateDefinition definition = new RandoShitAppStateDefinition();

	/// <summary>
	/// Same lazy load and default pattern as the other definitions.
	/// </summary>
	public override RandoShitAppStateEntity getEntity() {
		if(entity == null) {
			definition.tryLoadingEntity();
		}
		if(entity == null) {
			entity = new RandoShitAppStateEntity();
		}
		return entity;
	}

	protected override string getProductionStoragePath() {
		return Application.persistentDataPath + "/rando_shit.gd";
	}
}
//---
[Serializable]
public class RandoShitAppStateEntity : AppStateEntitiy {

	/// <summary>
	/// Set and saved by EyeOnCashCheckPoint before its overlay is shown, so that help text appears
	/// at most once per stored file.
	/// </summary>
	public bool eyeOnCashCheckpointShown;
	public int lastTimeDailyLoginCheckpointShown;
	public int purchasesMade;
	public bool wasInitEverSuccessful;

}
//---
public sealed class RateUsAppStateDefinition : AppStateDefinition<RateUsAppStateEntity> {

	public static RateUsAppStateDefinition definition = new RateUsAppStateDefinition();

	/// <summary>
	/// Same lazy load and default pattern as the other definitions.
	/// </summary>
	public override RateUsAppStateEntity getEntity() {
		if(entity == null) {
			definition.tryLoadingEntity();
		}
		if(entity == null) {
			entity = new RateUsAppStateEntity();
		}
		return entity;
	}

	protected override string getProductionStoragePath() {
		return Application.persistentDataPath + "/rate_us.gd";
	}
}
//---
[Serializable]
public class RateUsAppStateEntity : AppStateEntitiy {

	/// <summary>
	/// When this is true, HavingFunCheckPoint also marks its own prompt as shown and never offers
	/// it.
	/// </summary>
	public bool rateUsShown;

}
//---
public sealed class RequestFeedbackAppStateDefinition : AppStateDefinition<RequestFeedbackAppStateEntity> {

	public static RequestFeedbackAppStateDefinition definition = new RequestFeedbackAppStateDefinition();

	/// <summary>
	/// Same lazy load and default pattern as the other definitions.
	/// </summary>
	public override RequestFeedbackAppStateEntity getEntity() {
		if(entity == null) {
			definition.tryLoadingEntity();
		}
		if(entity == null) {
			entity = new RequestFeedbackAppStateEntity();
		}
		return entity;
	}

	protected override string getProductionStoragePath() {
		return Application.persistentDataPath + "/request_feedback.gd";
	}
}
//---
[Serializable]
public class RequestFeedbackAppStateEntity : AppStateEntitiy {

	public bool requestFeedbackShown;

}
//---
public sealed class SaveGameAppStateDefinition : AppStateDefinition<SaveGameAppStateEntity> {

	public static SaveGameAppStateDefinition definition = new SaveGameAppStateDefinition();

	/// <summary>
	/// Same lazy load and default pattern. Both slots start as null, meaning empty.
	/// </summary>
	public override SaveGameAppStateEntity getEntity() {
		if(entity == null) {
			definition.tryLoadingEntity();
		}
		if(entity == null) {
			entity = new SaveGameAppStateEntity();
		}
		return entity;
	}

	protected override string getProductionStoragePath() {
		return Application.persistentDataPath + "/savedGames.gd";
	}


	// -- helper functions --

	public bool doesSavedGameExist(SaveGameSlot slot) {
		// Any slot value other than SLOT_1 is treated as slot 2.
		var entity = getEntity();
		if(slot == SaveGameSlot.SLOT_1) {
			return entity.game1 != null;
		}
		return entity.game2 != null;
	}

	/// <summary>
	/// If the chosen slot is empty, GameManager.currentGame is left as it was, but slotBeingUsed
	/// still switches. A later saveGame then writes the current game into that slot.
	/// </summary>
	public void loadGame(SaveGameSlot slot) {
		var entity = getEntity();
		if(slot == SaveGameSlot.SLOT_1 && entity.game1 != null) {
			GameManager.currentGame = entity.game1;
		}
		else if(slot == SaveGameSlot.SLOT_2 && entity.game2 != null) {
			GameManager.currentGame = entity.game2;
		}	
		GameManager.slotBeingUsed = slot;	
	}

	/// <summary>
	/// Stores a reference to GameManager.currentGame in the active slot, then rewrites the whole
	/// file, which holds both slots.
	/// </summary>
	public void saveGame() {
		if(GameManager.slotBeingUsed == SaveGameSlot.SLOT_1) {
			getEntity().game1 = GameManager.currentGame;
		}
		else {
			getEntity().game2 = GameManager.currentGame;
		}
		saveEntity();
	}

	/// <summary>
	/// Empties the slot and persists the change at once. Any value other than SLOT_1 clears slot 2.
	/// </summary>
	public void clearGame(SaveGameSlot slot) {
		if(slot == SaveGameSlot.SLOT_1) {
			getEntity().game1 = null;
		}
		else {
			getEntity().game2 = null;
		}
		saveEntity();
	}
	

}
//---
[Serializable]
public class SaveGameAppStateEntity : AppStateEntitiy {

	/// <summary>
	/// Null means the slot is empty. Everything reachable from a Game must be marked serializable
	/// for BinaryFormatter to write it.
	/// </summary>
	public Game game1;
	public Game game2;

}
