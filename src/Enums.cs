/// <summary>
/// Fixed choice sets for items, elements, colours and floors; DUNGEONFLOORTYPE is the set that
/// Program's floor command switches between.
/// </summary>
public enum HEXCOLORBASE { dark }

public enum ITEMSTATUS { CanFind, AlreadyHave }

public enum DUNGEONITEMTYPE { consumable, instantEffect, artifact, leftHand }

public enum DUNGEONITEMUSETYPE { single, global, equipArtifact, equipLeft }

public enum ITEMCASTTYPE { noCast, spellEffect, equip }

public enum ELEMENT { none, phys }

public enum MODIFIERTYPE { InkFlask, BlacksmithTools }

public enum DUNGEONFLOORTYPE { normal, boss }
