// GluffyEvent is the older name of VelvitroEvent: one delegate under both names, for every file.
global using GluffyEvent = VelvitroEvent;
