/*
 * Sound categories valued BG 0, EFFECT 1 and SPEAK 2, unlike declaration order.
 */
namespace ETModel {
    [Brivolio.LuaCallCS]
    public enum SoundType {
        BG, SPEAK = 2, EFFECT = 1
    }
}
