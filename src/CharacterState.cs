public enum CharacterState { Idle, Falling, Dead }
