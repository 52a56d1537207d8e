/*
 * Runs one seat's countdown ring and its two-digit seconds label. StartRaise loads the elapsed and
 * maximum time, then Update advances the elapsed time every frame, recolouring and shrinking the
 * ring and relabelling the seconds. Once per start, when fewer than 5 seconds remain, it plays a
 * reminder sound, vibrates if enabled and makes later second pulses scale up from zero. When time
 * runs out it calls the stored timeout callback with its parameter, then StopRaising resets all
 * state and hides the object.
 */
using UnityEngine;
using System.Linq;

namespace Casino {
    public class TimerController : MonoBehaviour {
        /// <summary>
        /// Callback and argument for the timeout; StopRaising clears both, so a stopped timer never
        /// fires.
        /// </summary>
        Context.OnDeletegateObject _onThinkingTimeout = null;
        object _thinkingParam = null;
        bool _isRaising = false;
        float _thoughtTime = 0f;
        float _maxRaiseTime = 0f;
        bool _remind = false;
        public GameObject raisingObject;
        public GameObject numbers;

        protected void Update() {
            UpdateRaising();
        }

        /// <summary>
        /// Last whole second shown; the label pulse replays only when this changes.
        /// </summary>
        int _shownSeconds = 0;
        public void StartRaise(float thoughtTime, float maxTime, Context.OnDeletegateObject onThinkingTimeout = null, object thinkingParam = null) {
            numbers.GetComponent<TweenScale>().from = Vector3.one;
            gameObject.SetActive(true);
            _isRaising = true;
            _thoughtTime = thoughtTime;
            _maxRaiseTime = maxTime;
            // The reminder is armed on every start; if fewer than 5 s remain already, it fires on
            // the first Update.
            _remind = true;

            // Fill is the fraction of time left: for example, thoughtTime 5 of maxTime 20 gives 1
            // - 0.25 = 0.75 and a label of 15.
            float amount = 1 - (_thoughtTime / maxTime);
            SetFillAmount(amount);
            SetFillNumber(maxTime - thoughtTime);

            _onThinkingTimeout = onThinkingTimeout;
            _thinkingParam = thinkingParam;
        }

        public void StopRaising(string debug) {
            _isRaising = false;
            _thoughtTime = 0;
            _remind = false;
            SetFillAmount(0);
            SetFillNumber(0);
            _onThinkingTimeout = null;
            _thinkingParam = null;
            gameObject.SetActive(false);
        }

        public void OnRaisingTimeOut() {
            Debug.Log("OnRaiseTimeOut");
            if(_onThinkingTimeout != null) {
                _onThinkingTimeout(_thinkingParam);
            }
            gameObject.SetActive(false);
        }

        void UpdateRaising() {
            if(_isRaising) {
                // Elapsed time is checked before deltaTime is added, so the last frame can
                // overshoot the limit; the label then shows 00 for a frame before the timeout
                // branch runs on the next Update.
                if(_thoughtTime < _maxRaiseTime) {
                    _thoughtTime += Time.deltaTime;
                    float amount = 1 - (_thoughtTime / _maxRaiseTime);
                    SetFillAmount(amount);
                    SetFillNumber(_maxRaiseTime - _thoughtTime);
                    // Fires at most once per start because _remind is cleared here.
                    if(_remind && _maxRaiseTime - _thoughtTime < 5) {
                        _remind = false;
                        RemindRaising();
                    }
                } else {
                    // The callback runs before StopRaising because StopRaising nulls it; both
                    // calls deactivate the object.
                    OnRaisingTimeOut();
                    StopRaising("UpdateRaising");
                }
            }
        }

        void RemindRaising() {
           MusicManager.instance.PlaySound(CasinoAudioClipName.soundActorRotateRemind);
            if (Context.GameInfo.IsVibrate)
            {
                Context.GameInfo.Vibrate();
            }
            // Later pulses started by SetFillNumber scale up from zero instead of from full size;
            // StartRaise sets this back to one.
            numbers.GetComponent<TweenScale>().from = Vector3.zero;
        }
        void SetFillAmount(float amount) {
            if(raisingObject != null) {
                UISprite sprite = raisingObject.GetComponent<UISprite>();
                // Colour follows the same fraction: green when full, yellow at half, red when
                // empty.
                sprite.color = FillGradient.Evaluate(amount);
                sprite.fillAmount = amount;
            }
        }

        void SetFillNumber(float timeleft) {
            UILabel label = numbers.GetComponent<UILabel>();
            TweenScale tweenScale = numbers.GetComponent<TweenScale>();
            // timeleft is truncated before dividing: 14.7 gives tens 1 and units 4, label 14,
            // while 7.8 gives 0 and 7, label 07.
            int tens = (int)timeleft / 10;
            int units = (int)timeleft % 10;
            label.text = tens + "" + units;
            int seconds = tens * 10 + units;
            if(_shownSeconds != seconds) {
                tweenScale.ResetToBeginning();
                tweenScale.PlayForward();
                _shownSeconds = seconds;
            }
        }

        /// <summary>
        /// Built once on first use and cached; alpha stays at 0.6 across the whole range.
        /// </summary>
        Gradient _gradient = null;
        Gradient FillGradient {
            get {
                if(_gradient == null) {
                    GradientColorKey[] colorKeys = new GradientColorKey[3];
                    GradientAlphaKey[] alphaKeys = new GradientAlphaKey[2];
                    _gradient = new Gradient();

                    colorKeys[0].color = Color.red;
                    colorKeys[0].time = 0f;
                    colorKeys[1].color = Color.yellow;
                    colorKeys[1].time = 0.5f;
                    colorKeys[2].color = Color.green;
                    colorKeys[2].time = 1f;
                    alphaKeys[0].alpha = 0.6f;
                    alphaKeys[0].time = 0f;
                    alphaKeys[1].alpha = 0.6f;
                    alphaKeys[1].time = 1f;
                    _gradient.SetKeys(colorKeys, alphaKeys);
                }
                return _gradient;
            }
        }
    }
}
