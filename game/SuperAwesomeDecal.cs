/*
 * Declares two enums: six anchor positions plus None, and two modes.
 */
using UnityEngine;

public enum Alignment { None, LeftTop, RightTop, LeftBot, RightBot, MiddleTop, MiddleBot }
public enum DecalMode { MESH_COLLIDER, MESH_FILTER }
