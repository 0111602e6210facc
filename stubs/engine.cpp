// Stand-in for the native game engine that hosts LossScriptsTypes: it embeds Mono, registers the
// internal calls that the script types reach, keeps what scripts hand it and runs a managed program.
// It renders, plays and simulates nothing; bodies, contacts and authored state machines belong to
// the engine's scene, which it does not have.
#include <mono/jit/jit.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/debug-helpers.h>
#include <mono/metadata/mono-config.h>
#include <mono/metadata/object.h>
#include <nlohmann/json.hpp>
#include <cstdint>
#include <cstdio>
#include <cstdlib>
#include <fstream>
#include <map>
#include <string>

struct Vec2 { float x, y; };
struct Vec3 { float x, y, z; };

// What the engine keeps for one component; a value never set reads as 0, false or "".
struct Values
{
    std::map<std::string, double> num;
    std::map<std::string, std::string> str;
    std::map<std::string, Vec2> vec;
    std::map<std::string, bool> vars;
};

static std::map<MonoObject*, Values> objects;

// The first sight of an object pins it, so that its address stays its key.
static Values& of(MonoObject* obj)
{
    auto it = objects.find(obj);
    if (it == objects.end())
    {
        mono_gchandle_new(obj, true);
        it = objects.emplace(obj, Values()).first;
    }
    return it->second;
}

static std::string text(MonoString* s)
{
    if (!s)
        return "";
    char* utf8 = mono_string_to_utf8(s);
    std::string out(utf8);
    mono_free(utf8);
    return out;
}

static MonoString* monoText(const std::string& s) { return mono_string_new(mono_domain_get(), s.c_str()); }

// Writes a line through the managed System.Console, so a program's redirection of it applies.
static void consoleLine(bool error, const std::string& line)
{
    MonoImage* corlib = mono_get_corlib();
    MonoClass* console = mono_class_from_name(corlib, "System", "Console");
    MonoMethod* getter = mono_class_get_method_from_name(console, error ? "get_Error" : "get_Out", 0);
    MonoObject* writer = mono_runtime_invoke(getter, nullptr, nullptr, nullptr);
    MonoMethodDesc* desc = mono_method_desc_new(":WriteLine(string)", false);
    MonoMethod* writeLine = mono_method_desc_search_in_class(desc, mono_class_from_name(corlib, "System.IO", "TextWriter"));
    mono_method_desc_free(desc);
    void* args[] = { monoText(line) };
    mono_runtime_invoke(mono_object_get_virtual_method(writer, writeLine), writer, args, nullptr);
}

// Sound manager: sources kept by name, channels by id
static float masterVolume = 1;
static bool masterPause, masterMute;
static std::map<std::string, MonoObject*> sources;
enum class Channel { Playing, Paused };
static std::map<uint32_t, Channel> channels;
static uint32_t lastChannel;

static bool channelIs(uint32_t id, Channel state)
{
    auto it = channels.find(id);
    return it != channels.end() && it->second == state;
}

static uint32_t channelOf(const std::string& name)
{
    auto it = sources.find(name);
    return it == sources.end() ? 0 : (uint32_t)of(it->second).num["channel"];
}

static void pauseChannel(uint32_t id, bool pause)
{
    auto it = channels.find(id);
    if (it != channels.end())
        it->second = pause ? Channel::Paused : Channel::Playing;
}

static nlohmann::json saveData = nlohmann::json::object();

template <class T> static T retrieve(MonoString* name)
{
    std::string key = text(name);
    try { return saveData.contains(key) ? saveData[key].get<T>() : T(); }
    catch (const nlohmann::json::exception&) { return T(); }
}

static bool multiplicativeLighting;
static MonoObject* mainCamera;

static uint32_t cycleFrame(MonoObject* obj, const char* current, const char* max, int step)
{
    Values& v = of(obj);
    int64_t count = (int64_t)v.num[max];
    v.num[current] = count ? ((int64_t)v.num[current] + count + step) % count : 0;
    return (uint32_t)v.num[current];
}

// Sets a value and its reciprocal under another name (0 for 0).
static void setReciprocal(MonoObject* obj, const char* key, const char* inverseKey, float value)
{
    Values& v = of(obj);
    v.num[key] = value;
    v.num[inverseKey] = value ? 1 / value : 0;
}

// Changes the velocity by amount × inverse mass × scale.
static void accelerate(MonoObject* obj, float x, float y, float scale)
{
    Values& v = of(obj);
    float inverseMass = (float)v.num["inverseMass"];
    v.vec["velocity"].x += x * inverseMass * scale;
    v.vec["velocity"].y += y * inverseMass * scale;
}

static const float fixedStep = 1.0f / 60;

template <class F> static void add(const char* name, F* fn) { mono_add_internal_call(name, (const void*)fn); }

#define CALL(CLS, NAME) "LossScriptsTypes." CLS "::" NAME
#define NUM(T, CLS, GET, SET, KEY) \
    add(CALL(CLS, GET), +[](MonoObject* o) -> T { return (T)of(o).num[KEY]; }); \
    add(CALL(CLS, SET), +[](MonoObject* o, T value) { of(o).num[KEY] = value; })
#define STR(CLS, GET, SET, KEY) \
    add(CALL(CLS, GET), +[](MonoObject* o) { return monoText(of(o).str[KEY]); }); \
    add(CALL(CLS, SET), +[](MonoObject* o, MonoString* value) { of(o).str[KEY] = text(value); })
#define VEC(CLS, GET, SET, KEY) \
    add(CALL(CLS, GET), +[](MonoObject* o, Vec2* out) { *out = of(o).vec[KEY]; }); \
    add(CALL(CLS, SET), +[](MonoObject* o, Vec2* value) { of(o).vec[KEY] = *value; })
#define SAVE(T, NAME) \
    add(CALL("File", "RetrieveDataAs" NAME "_FileIO"), +[](MonoString* name) { return retrieve<T>(name); }); \
    add(CALL("File", "WriteDataAs" NAME "_FileIO"), +[](MonoString* name, T data) { saveData[text(name)] = data; })

static void registerCalls()
{
    // Audio
    add(CALL("Audio", "GetMasterVol_SoundManager"), +[]() { return masterVolume; });
    add(CALL("Audio", "IsMasterPause_SoundManager"), +[]() { return masterPause; });
    add(CALL("Audio", "IsMasterMute_SoundManager"), +[]() { return masterMute; });
    add(CALL("Audio", "SetMasterVol_SoundManager"), +[](float vol) { masterVolume = vol; });
    add(CALL("Audio", "SetMasterPause_SoundManager"), +[](bool pause) { masterPause = pause; });
    add(CALL("Audio", "SetMasterMute_SoundManager"), +[](bool mute) { masterMute = mute; });
    add(CALL("Audio", "AddSource_SoundManager"), +[](MonoObject* source) { sources[of(source).str["sourceName"]] = source; });
    add(CALL("Audio", "PlaySource_SoundManager"), +[](MonoString* name) -> uint32_t {
        auto it = sources.find(text(name));
        if (it == sources.end())
            return 0;
        channels[++lastChannel] = Channel::Playing;
        of(it->second).num["channel"] = lastChannel;
        return lastChannel;
    });
    add(CALL("Audio", "PauseSourceByID_SoundManager"), +[](uint32_t id, bool pause) { pauseChannel(id, pause); });
    add(CALL("Audio", "PauseSourceBySource_SoundManager"), +[](MonoObject* source, bool pause) { pauseChannel((uint32_t)of(source).num["channel"], pause); });
    add(CALL("Audio", "IsSourcePlayingByID_SoundManager"), +[](uint32_t id) { return channelIs(id, Channel::Playing); });
    add(CALL("Audio", "IsSourcePlayingByName_SoundManager"), +[](MonoString* name) { return channelIs(channelOf(text(name)), Channel::Playing); });
    add(CALL("Audio", "IsSourcePausedByID_SoundManager"), +[](uint32_t id) { return channelIs(id, Channel::Paused); });
    add(CALL("Audio", "IsSourcePausedByName_SoundManager"), +[](MonoString* name) { return channelIs(channelOf(text(name)), Channel::Paused); });
    add(CALL("Audio", "StopSource_SoundManager"), +[](uint32_t id) { channels.erase(id); });
    add(CALL("Audio", "StopAllSource_SoundManager"), +[]() { channels.clear(); });
    add(CALL("Audio", "PauseAllSource_SoundManager"), +[](bool pause) {
        for (auto& channel : channels)
            pauseChannel(channel.first, pause);
    });
    add(CALL("Audio", "RemoveAllSource_SoundManager"), +[]() { sources.clear(); });

    // AudioSource
    NUM(bool, "AudioSource", "IsMute_AudioSource", "SetMute_AudioSource", "mute");
    NUM(bool, "AudioSource", "IsLoop_AudioSource", "SetLoop_AudioSource", "loop");
    NUM(bool, "AudioSource", "IsPlayOnStart_AudioSource", "SetPlayOnStart_AudioSource", "playOnStart");
    NUM(bool, "AudioSource", "GetPlayedOnStart_AudioSource", "SetPlayed_AudioSource", "isPlayedOnStart");
    NUM(bool, "AudioSource", "IsUnique_AudioSource", "SetUnique_AudioSource", "unique");
    NUM(bool, "AudioSource", "IsFMOD3D_AudioSource", "SetFMOD3D_AudioSource", "isFMOD3D");
    NUM(float, "AudioSource", "GetVolume_AudioSource", "SetVolume_AudioSource", "volume");
    NUM(float, "AudioSource", "GetPitch_AudioSource", "SetPitch_AudioSource", "pitch");
    NUM(int32_t, "AudioSource", "GetPriority_AudioSource", "SetPriority_AudioSource", "priority");
    NUM(uint32_t, "AudioSource", "GetChannel_AudioSource", "SetChannel_AudioSource", "channel");
    STR("AudioSource", "GetSourceName_AudioSource", "SetSource_AudioSource", "sourceName");

    // Colliders: one position per collider, written by either setter
    VEC("Collider", "GetPosition_Collider", "SetPosition_Collider", "position");
    add(CALL("BoxCollider", "SetPosition_BoxCollider"), +[](MonoObject* o, Vec2* value) { of(o).vec["position"] = *value; });
    add(CALL("Collider", "GetBody_Collider"), +[](MonoObject*) -> MonoObject* { return nullptr; });
    NUM(bool, "Collider", "IsSensor_Collider", "SetSensor_Collider", "sensor");
    NUM(float, "BoxCollider", "GetWidth_BoxCollider", "SetWidth_BoxCollider", "width");
    NUM(float, "BoxCollider", "GetHeight_BoxCollider", "SetHeight_BoxCollider", "height");
    NUM(float, "BoxCollider", "GetOrientationDeg_BoxCollider", "SetOrientationDeg_BoxCollider", "orientation");
    NUM(float, "CircleCollider", "GetRadius_CircleCollider", "SetRadius_CircleCollider", "radius");

    // Camera: one main camera at a time; the mouse comes from LOSS_MOUSE="x,y"
    add(CALL("Camera", "GetCameraActive_Camera"), +[](MonoObject* cam) { return cam == mainCamera; });
    add(CALL("Camera", "SetCameraActive_Camera"), +[](MonoObject* cam, bool main) {
        of(cam);
        if (main)
            mainCamera = cam;
        else if (mainCamera == cam)
            mainCamera = nullptr;
    });
    add(CALL("Camera", "MouseToWorldActiveCamera_Camera"), +[](Vec3* out) {
        *out = Vec3{ 0, 0, 0 };
        if (const char* mouse = getenv("LOSS_MOUSE"))
            sscanf(mouse, "%f,%f", &out->x, &out->y);
    });

    // File: one JSON document in memory
    add(CALL("File", "ReadJsonFile_FileIO"), +[](MonoString* fileName) {
        std::ifstream in(text(fileName));
        if (!in)
            return false;
        nlohmann::json data = nlohmann::json::parse(in, nullptr, false);
        if (!data.is_object())
            return false;
        saveData = data;
        return true;
    });
    add(CALL("File", "WriteJsonFile_FileIO"), +[](MonoString* fileName) { std::ofstream(text(fileName)) << saveData.dump(4) << "\n"; });
    add(CALL("File", "CheckDataExists_FileIO"), +[](MonoString* name) { return saveData.contains(text(name)); });
    add(CALL("File", "ClearJsonFile_FileIO"), +[]() { saveData = nlohmann::json::object(); });
    SAVE(bool, "Bool");
    SAVE(int32_t, "Int");
    SAVE(int64_t, "Int64");
    SAVE(uint32_t, "UInt");
    SAVE(uint64_t, "UInt64");
    SAVE(float, "Float");
    SAVE(double, "Double");
    add(CALL("File", "RetrieveDataAsString_FileIO"), +[](MonoString* name) { return monoText(retrieve<std::string>(name)); });
    add(CALL("File", "WriteDataAsString_FileIO"), +[](MonoString* name, MonoString* data) { saveData[text(name)] = text(data); });

    // Constraints; bodies are attached by the engine's scene
    add(CALL("Constraint", "GetBody_Constraint"), +[](MonoObject*) -> MonoObject* { return nullptr; });
    NUM(float, "FixedDistanceConstraint", "GetDistance_FixedDistanceConstraint", "SetDistance_FixedDistanceConstraint", "distance");
    VEC("FixedDistanceConstraint", "GetPoint_FixedDistanceConstraint", "SetPoint_FixedDistanceConstraint", "point");
    VEC("FixedDistanceConstraint", "GetOffset_FixedDistanceConstraint", "SetOffset_FixedDistanceConstraint", "offset");
    NUM(float, "MaxDistanceConstraint", "GetDistance_MaxDistanceConstraint", "SetDistance_MaxDistanceConstraint", "distance");
    VEC("MaxDistanceConstraint", "GetPoint_MaxDistanceConstraint", "SetPoint_MaxDistanceConstraint", "point");
    VEC("MaxDistanceConstraint", "GetOffset_MaxDistanceConstraint", "SetOffset_MaxDistanceConstraint", "offset");

    // Lighting, console and cursor
    add(CALL("Lighting", "GetMultiplicativeLighting_LightManager"), +[]() { return multiplicativeLighting; });
    add(CALL("Lighting", "SetMultiplicativeLighting_LightManager"), +[](bool mul) { multiplicativeLighting = mul; });
    add(CALL("LossDebugger", "ConsoleLog_Debugger"), +[](MonoString* log) { consoleLine(false, text(log)); });
    add(CALL("LossDebugger", "ConsoleLogError_Debugger"), +[](MonoString* log) { consoleLine(true, text(log)); });
    add(CALL("Mouse", "SetMouseCursor"), +[](MonoString* textureName, bool lowerRight) {
        consoleLine(false, "cursor: " + text(textureName) + (lowerRight ? " (lower right)" : " (upper left)"));
    });

    // Renderers
    NUM(float, "Renderer", "GetRed_RendererComponent", "SetRed_RendererComponent", "r");
    NUM(float, "Renderer", "GetGreen_RendererComponent", "SetGreen_RendererComponent", "g");
    NUM(float, "Renderer", "GetBlue_RendererComponent", "SetBlue_RendererComponent", "b");
    NUM(float, "Renderer", "GetAlpha_RendererComponent", "SetAlpha_RendererComponent", "a");
    add(CALL("ParticleEmitter", "Play_ParticleEmitter"), +[](MonoObject* o) { of(o).str["state"] = "playing"; });
    add(CALL("ParticleEmitter", "Pause_ParticleEmitter"), +[](MonoObject* o) { of(o).str["state"] = "paused"; });
    add(CALL("ParticleEmitter", "Stop_ParticleEmitter"), +[](MonoObject* o) { of(o).str["state"] = "stopped"; });
    add(CALL("ParticleEmitter", "Restart_ParticleEmitter"), +[](MonoObject* o) { of(o).str["state"] = "playing"; });
    NUM(float, "ParticleEmitter", "GetParticlePerSecond_ParticleEmitter", "SetParticlePerSecond_ParticleEmitter", "particlePerSecond");
    STR("ParticleEmitter", "GetTexture_ParticleEmitter", "SetTexture_ParticleEmitter", "texture");
    NUM(float, "ParticleEmitter", "GetStartingVelocityMin_ParticleEmitter", "SetStartingVelocityMin_ParticleEmitter", "velocityMin");
    NUM(float, "ParticleEmitter", "GetStartingVelocityMax_ParticleEmitter", "SetStartingVelocityMax_ParticleEmitter", "velocityMax");
    NUM(uint32_t, "SpriteRenderer", "GetCurrentFrameX_SpriteRendererComponent", "SetCurrentFrameX_SpriteRendererComponent", "frameX");
    NUM(uint32_t, "SpriteRenderer", "GetCurrentFrameY_SpriteRendererComponent", "SetCurrentFrameY_SpriteRendererComponent", "frameY");
    NUM(uint32_t, "SpriteRenderer", "GetMaxFrameX_SpriteRendererComponent", "SetMaxFrameX_SpriteRendererComponent", "maxFrameX");
    NUM(uint32_t, "SpriteRenderer", "GetMaxFrameY_SpriteRendererComponent", "SetMaxFrameY_SpriteRendererComponent", "maxFrameY");
    NUM(uint32_t, "SpriteRenderer", "GetTextureID_SpriteRendererComponent", "SetTextureID_SpriteRendererComponent", "textureID");
    add(CALL("SpriteRenderer", "GetTextureName_SpriteRendererComponent"), +[](MonoObject* o, MonoString** out) {
        *out = monoText(of(o).str["textureName"]);
        return *out;
    });
    add(CALL("SpriteRenderer", "SetTextureName_SpriteRendererComponent"), +[](MonoObject* o, MonoString* name) { of(o).str["textureName"] = text(name); });
    add(CALL("SpriteRenderer", "CycleToNextFrameX_SpriteRendererComponent"), +[](MonoObject* o) { return cycleFrame(o, "frameX", "maxFrameX", 1); });
    add(CALL("SpriteRenderer", "CycleToNextFrameY_SpriteRendererComponent"), +[](MonoObject* o) { return cycleFrame(o, "frameY", "maxFrameY", 1); });
    add(CALL("SpriteRenderer", "CycleToPreviousFrameX_SpriteRendererComponent"), +[](MonoObject* o) { return cycleFrame(o, "frameX", "maxFrameX", -1); });
    add(CALL("SpriteRenderer", "CycleToPreviousFrameY_SpriteRendererComponent"), +[](MonoObject* o) { return cycleFrame(o, "frameY", "maxFrameY", -1); });
    STR("TextRenderer", "GetText_TextRendererComponent", "SetText_TextRendererComponent", "text");
    STR("TextRenderer", "GetFont_TextRendererComponent", "SetFont_TextRendererComponent", "font");
    STR("Animator", "GetFileName_Animator", "SetFileName_Animator", "fileName");
    NUM(int32_t, "Animator", "GetAnimateCount_Animator", "SetAnimateCount_Animator", "animateCount");
    NUM(bool, "Animator", "AffectsTransform_Animator", "SetAffectTransform_Animator", "affectTransform");

    // RigidBody
    add(CALL("RigidBody", "GetVelocity_RigidBody"), +[](MonoObject* o, Vec2* out) { return *out = of(o).vec["velocity"]; });
    add(CALL("RigidBody", "SetVelocity_RigidBody"), +[](MonoObject* o, Vec2* value) { of(o).vec["velocity"] = *value; });
    add(CALL("RigidBody", "GetMass_RigidBody"), +[](MonoObject* o) { return (float)of(o).num["mass"]; });
    add(CALL("RigidBody", "GetInverseMass_RigidBody"), +[](MonoObject* o) { return (float)of(o).num["inverseMass"]; });
    add(CALL("RigidBody", "GetInertia_RigidBody"), +[](MonoObject* o) { return (float)of(o).num["inertia"]; });
    add(CALL("RigidBody", "GetInverseInertia_RigidBody"), +[](MonoObject* o) { return (float)of(o).num["inverseInertia"]; });
    add(CALL("RigidBody", "SetMass_RigidBody"), +[](MonoObject* o, float value) { setReciprocal(o, "mass", "inverseMass", value); });
    add(CALL("RigidBody", "SetInverseMass_RigidBody"), +[](MonoObject* o, float value) { setReciprocal(o, "inverseMass", "mass", value); });
    add(CALL("RigidBody", "SetInertia_RigidBody"), +[](MonoObject* o, float value) { setReciprocal(o, "inertia", "inverseInertia", value); });
    add(CALL("RigidBody", "SetInverseInertia_RigidBody"), +[](MonoObject* o, float value) { setReciprocal(o, "inverseInertia", "inertia", value); });
    NUM(float, "RigidBody", "GetDrag_RigidBody", "SetDrag_RigidBody", "drag");
    NUM(float, "RigidBody", "GetAngularDrag_RigidBody", "SetAngularDrag_RigidBody", "angularDrag");
    NUM(float, "RigidBody", "GetGravityScale_RigidBody", "SetGravityScale_RigidBody", "gravityScale");
    NUM(float, "RigidBody", "GetTimeScale_RigidBody", "SetTimeScale_RigidBody", "timeScale");
    NUM(float, "RigidBody", "GetRestitution_RigidBody", "SetRestitution_RigidBody", "restitution");
    add(CALL("RigidBody", "GetContactCount_RigidBody"), +[](MonoObject*) -> uint32_t { return 0; });
    add(CALL("RigidBody", "AddImpulse_RigidBody"), +[](MonoObject* o, float x, float y, float, float) { accelerate(o, x, y, 1); });
    add(CALL("RigidBody", "AddForce_RigidBody"), +[](MonoObject* o, float x, float y) { accelerate(o, x, y, fixedStep); });
    add(CALL("RigidBody", "AddForceGlobalPoint_RigidBody"), +[](MonoObject* o, float x, float y, float, float) { accelerate(o, x, y, fixedStep); });
    add(CALL("RigidBody", "AddForceLocalPoint_RigidBody"), +[](MonoObject* o, float x, float y, float, float) { accelerate(o, x, y, fixedStep); });
    add(CALL("RigidBody", "AddTorque_RigidBody"), +[](MonoObject* o, float torque) {
        Values& v = of(o);
        v.num["angularVelocity"] += torque * v.num["inverseInertia"] * fixedStep;
    });

    // StateMachine: no authored states here, only the variables that scripts set
    add(CALL("StateMachine", "GetStateCount_StateMachine"), +[](MonoObject*) -> uint64_t { return 0; });
    add(CALL("StateMachine", "GetCurrentStateID_StateMachine"), +[](MonoObject*) -> uint32_t { return 0; });
    add(CALL("StateMachine", "GetStartStateID_StateMachine"), +[](MonoObject*) -> uint32_t { return 0; });
    add(CALL("StateMachine", "GetState_StateMachine"), +[](MonoObject*, uint32_t) -> MonoObject* { return nullptr; });
    add(CALL("StateMachine", "GetVarCount_StateMachine"), +[](MonoObject* o) -> uint64_t { return of(o).vars.size(); });
    add(CALL("StateMachine", "SetVar_StateMachine"), +[](MonoObject* o, MonoString* name, bool value) { of(o).vars[text(name)] = value; });
}

int main(int argc, char** argv)
{
    if (argc < 2)
    {
        fprintf(stderr, "usage: %s PROGRAM.exe [args...]\n", argv[0]);
        return 2;
    }
    mono_config_parse(nullptr);
    MonoDomain* domain = mono_jit_init(argv[1]);
    registerCalls();
    MonoAssembly* assembly = mono_domain_assembly_open(domain, argv[1]);
    if (!assembly)
    {
        fprintf(stderr, "cannot open %s\n", argv[1]);
        return 2;
    }
    int code = mono_jit_exec(domain, assembly, argc - 1, argv + 1);
    mono_jit_cleanup(domain);
    return code;
}
