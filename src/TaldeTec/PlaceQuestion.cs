  /*
   * Runs one quiz step of an exploration. A controller loads a list of dialog lines and a list of
   * questions from REST endpoints for an explore id, then steps through them as the view sends
   * progress and answer events. RefreshQuestionViewEvent starts a round. RefreshProcess shows the
   * next dialog line and, while questions remain, the next question. CheckRightEvent asks the
   * server whether the chosen option is right and shows the explanation. A _goNext flag gates the
   * steps, so after each shown question only an answer lets the next progress event through.
   */
  namespace TaldeTec
{
  using uFrame.IOC;
  using uFrame.Kernel;
  using uFrame.MVVM;
  using uFrame.MVVM.Services;
  using uFrame.MVVM.ViewModels;
  using System.Collections.Generic;
  using System.Linq;
  using System;
  using UniRx;

  public class PlaceQuestionControllerBase : uFrame.MVVM.Controller{
    
    
        private uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.PlaceQuestionViewModel> _PlaceQuestionViewModelManager;
        
        /// <summary>
        /// Injected under the name "PlaceQuestion"; holds each PlaceQuestionViewModel this
        /// controller has initialized and not yet disposed.
        /// </summary>
        [uFrame.IOC.Inject("PlaceQuestion")]
        public uFrame.MVVM.ViewModels.IViewModelManager<TaldeTec.PlaceQuestionViewModel> PlaceQuestionViewModelManager {
            get {
                return this._PlaceQuestionViewModelManager;
            }
            set {
                this._PlaceQuestionViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Reads the injected manager's list, so the manager must have been injected before this is
        /// used.
        /// </summary>
        public IEnumerable<TaldeTec.PlaceQuestionViewModel> PlaceQuestionViewModels {
            get {
                return this.PlaceQuestionViewModelManager.ViewModels;
            }
        }
        
        public override void Setup() {
            base.Setup();
        }
        
        /// <summary>
        /// The cast has no check, so a view model of another type passed here throws
        /// InvalidCastException.
        /// </summary>
        public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.Initialize(viewModel);
            this.InitializePlaceQuestion(((TaldeTec.PlaceQuestionViewModel)(viewModel)));
        }
        
        public virtual TaldeTec.PlaceQuestionViewModel CreatePlaceQuestion() {
            // Each call gets a fresh GUID string as its identifier, so created view models do not
            // share one.
            return ((TaldeTec.PlaceQuestionViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
            return new TaldeTec.PlaceQuestionViewModel(this.EventAggregator);
        }
        
        public virtual void InitializePlaceQuestion(TaldeTec.PlaceQuestionViewModel viewModel) {
            this.PlaceQuestionViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Removes the view model from the manager after the base disposal logic, undoing the Add
        /// in InitializePlaceQuestion.
        /// </summary>
        public override void DisposingViewModel(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            base.DisposingViewModel(viewModel);
            this.PlaceQuestionViewModelManager.Remove(viewModel);
        }

  }

  public class AnswerItemController : AnswerItemControllerBase{
    
    public override void InitializeAnswerItem(AnswerItemViewModel viewModel) {
                base.InitializeAnswerItem(viewModel);
    }
  }

  public class PlaceQuestionController : PlaceQuestionControllerBase{
    
    [uFrame.IOC.Inject]
    public RestService RestService;

    [uFrame.IOC.Inject]
    public RouteService RouteService;

        /// <summary>
        /// The single view model this controller drives, set in InitializePlaceQuestion and read by
        /// every handler below; RefreshData returns early while it is null.
        /// </summary>
        private PlaceQuestionViewModel _quesVM;
        
        /// <summary>
        /// Dialog lines from GetDialogs; DialogProcess indexes the next one to show.
        /// </summary>
        private List<ExploreDialogDto> _dialogs;
        
        /// <summary>
        /// Questions from GetQuestions; QuestionProcess indexes the next one to ask, and
        /// QuestionProcess minus one is the one being answered.
        /// </summary>
        private List<ExploreQuetionDto> _questions;

        /// <summary>
        /// Question count plus one; a progress event that finds DialogProcess equal to it ends the
        /// round.
        /// </summary>
        private int _allProcess;

        /// <summary>
        /// Explore id of the last refresh, 0 until one arrives; InitializePlaceQuestion republishes
        /// it.
        /// </summary>
        private int _exploreId;

        /// <summary>
        /// True when the next RefreshProcess may advance; cleared after each advance and set again
        /// by an answer or by ResetMember.
        /// </summary>
        private bool _goNext = true;

        public override void Setup()
        {
            base.Setup();
            // Handlers run for events published on the aggregator, including this controller's own
            // Publish in InitializePlaceQuestion.
            OnEvent<RefreshQuestionViewEvent>()
            .Subscribe(RefreshData);

            OnEvent<RefreshProcess>()
              .Subscribe(UpdateProcessHandle);

            OnEvent<CheckRightEvent>()
            .Subscribe(CheckRightHandle);
        }

        public override void InitializePlaceQuestion(PlaceQuestionViewModel viewModel)
        {
            base.InitializePlaceQuestion(viewModel);
            _quesVM = viewModel;
            // Triggers RefreshData through the subscription in Setup, loading data for the last
            // known explore id.
            Publish(new RefreshQuestionViewEvent() { ExploreId = this._exploreId });
        }
        /// <summary>
        /// First prompt shown before any question is asked; ResetMember puts it into Question.
        /// </summary>
        private const string FirstNote = "文化驿站是考验文化守护者的知识，考官会设下各类考题，来看看有什么有趣的事吧！";
        /// <summary>
        /// Filled with the number of questions shown so far and the total, e.g. 2 and 5 after the
        /// second of five questions.
        /// </summary>
        private const string TipFormat = "第{0}/{1}问";
        /// <summary>
        /// Filled with RighAnswer and the question count when the round ends.
        /// </summary>
        private const string ResultFormat = "你答对了{0}/{1}题目";
        /// <summary>
        /// RightSay and WrongSay wrap the current question's Explain in a rich-text color tag; the
        /// server's verdict picks which one.
        /// </summary>
        private const string RightSay = "真棒，答对了：\n<color=#3F81E2>{0}</color>";
        private const string WrongSay = "答错了：\n<color=#3F81E2>{0}</color>";
        /// <summary>
        /// Letter prefixes indexed by option position: index 0 for option A up to 3 for D.
        /// </summary>
        private readonly string[] _answerFormat = {
            "A.{0}",
            "B.{0}",
            "C.{0}",
            "D.{0}"
        };
        /// <summary>
        /// async void, so callers cannot await it; the two requests run in order, and the first
        /// dialog line is shown before the questions arrive.
        /// </summary>
        private async void RefreshData(RefreshQuestionViewEvent evt)
        {
            this._exploreId = evt.ExploreId;

            // The explore id is kept even without a view model, so InitializePlaceQuestion can
            // replay it later.
            if (_quesVM == null)
            {
                return;
            }

            _quesVM.ExploreId = this._exploreId;

            // Both counters restart at 0, so RefreshDialog below shows dialog 0 and moves
            // DialogProcess to 1.
            _quesVM.DialogProcess = 0;
            _quesVM.QuestionProcess = 0;

            var dicA = new Dictionary<string, string>();
            dicA.Add("exploreId", _quesVM.ExploreId.ToString());

            var dialogs = await RestService.Get<List<ExploreDialogDto>>(
                "/services/app/ExploreEvent/GetDialogs",
                 dicA);

            _dialogs = dialogs.Result;

            // When the dialogs request gives no list, the questions are not requested and
            // _questions keeps its previous value.
            if (_dialogs == null)
            {
                //get dialogs failure
                return;
            }
            RefreshDialog();

            var dicb = new Dictionary<string, string>();
            dicb.Add("exploreId", _quesVM.ExploreId.ToString());
            var questions= await RestService.Get<List<ExploreQuetionDto>>(
                "/services/app/ExploreEvent/GetQuestions",
                dicb);
            // On failure ResetMember is skipped, so _goNext, the tip and _allProcess keep their
            // earlier values.
            if (questions.Result == null)
            {
                //get questions failure
                return;
            }
            _questions = questions.Result;
            ResetMember();
        }


        /// <summary>
        /// Sets the round's starting state; it reads _questions, so it runs only after a successful
        /// questions request.
        /// </summary>
        private void ResetMember()
        {
            _quesVM.IsComplete = false;
            _goNext = true;

            _quesVM.EndTip = "";
            _quesVM.RighAnswer = 0;
            _quesVM.IsAnswering = 0;
            _quesVM.Question = FirstNote;
            // Example: 3 questions give 4, and with QuestionProcess at 0 the tip shows 0 of 3.
            _allProcess = _questions.Count + 1;
            _quesVM.Tip = string.Format(TipFormat, _quesVM.QuestionProcess, _questions.Count);

        }

        /// <summary>
        /// Each accepted event first checks for the end of the round, then advances. Trace with 2
        /// questions and 3 dialogs: after RefreshData DialogProcess is 1 and QuestionProcess 0. The
        /// first event shows dialog 1 and question 0, giving 2 and 1. After an answer, the next
        /// event shows dialog 2 and question 1, giving 3 and 2. After the second answer, the next
        /// event finds DialogProcess 3 equal to _allProcess and ends the round.
        /// </summary>
        private async void UpdateProcessHandle(RefreshProcess evt)
        {
            if (!_goNext)return;
 
            // At the end only, the result text is set and the route is marked complete on the
            // server; the map refresh event is published only if the server reports success.
            if (_quesVM.DialogProcess == _allProcess)
            {                 
                _quesVM.EndTip = string.Format(ResultFormat, _quesVM.RighAnswer,_questions.Count);
                _quesVM.IsComplete = await RouteService.SetRouteExploreComplete(_quesVM.ExploreId);

                if(_quesVM.IsComplete)
                {
                    this.Publish(new RreshMapPointInfoEvent_Receive());
                } 
            }
            
            // Cleared even after completion, so further progress events are ignored until another
            // answer sets it again.
            _goNext = false;
             RefreshDialog();
            // RefreshDialog has already incremented DialogProcess, so this check sees the new
            // value; once every question has been shown, no new one is asked.
            if (_quesVM.DialogProcess > 0 && _quesVM.QuestionProcess != _questions.Count)
            {
                RefreshQuestion();
            }

 
        }
 
        /// <summary>
        /// Handles a chosen option: it reopens the progress gate, flips IsAnswering, and asks the
        /// server whether OptionId is right for the current QuestionId.
        /// </summary>
        private async void CheckRightHandle(CheckRightEvent evt)
        {
            _goNext = true;
            // Alternates between 0 and 1: ResetMember sets 0, RefreshQuestion makes it 1 when a
            // question is shown, and an answer makes it 0 again.
            _quesVM.IsAnswering = (_quesVM.IsAnswering + 1) % 2;

            var dic = new Dictionary<string, string>();
            dic.Add("answerId", evt.OptionId.ToString());
            dic.Add("questionId", _quesVM.QuestionId.ToString());

            var resultRight = await RestService.Get<bool>(
                "/services/app/ExploreEvent/GetIsOptionRight",
                dic);

            // With no response object nothing changes on screen, though the gate and IsAnswering
            // were already updated above.
            if (resultRight != null)
            { 
                RefreshQuestionExplain(resultRight.Result);
                // Disables answering until RefreshQuestion publishes cantouch true for the next
                // question; the following event tells the view which option index to mark, with 1
                // for right and 0 for wrong.
                Publish(new EnableAnswerEvent() { cantouch = false });
                Publish(new RefreshOptionStateEvent()
                {
                    OptionIndex = evt.OptionIndex,
                    IsRight = resultRight.Result ? 1 : 0
                });

            } 
        }

        /// <summary>
        /// Shows the dialog line at DialogProcess and moves the index on; past the last line it
        /// does nothing, so the index never exceeds the dialog count.
        /// </summary>
        private void RefreshDialog()
        {
            if (_dialogs == null || _dialogs.Count == 0)
            {
                return;
            }
            if (_quesVM.DialogProcess < _dialogs.Count)
            {
                _quesVM.DialogShow = _dialogs[_quesVM.DialogProcess].Contnent;
                _quesVM.DialogProcess++;
            }
        }
        /// <summary>
        /// Counts a right answer and shows the explanation of the question just asked.
        /// </summary>
        private void RefreshQuestionExplain(bool isRight)
        {
            if (isRight)
            {
                _quesVM.RighAnswer++;
            }
            // RefreshQuestion incremented QuestionProcess after showing the question, so the
            // question being answered is one before it; e.g. QuestionProcess 2 means index 1.
            var _tempindex =_quesVM.QuestionProcess -1;

            if (_tempindex < _questions.Count)
            {
                _quesVM.DialogShow = string.Format(isRight ? RightSay : WrongSay, _questions[_tempindex].Explain);
            }
        }

        /// <summary>
        /// Fills the view model from the question at QuestionProcess, then enables answering.
        /// </summary>
        private void RefreshQuestion()
        {
            if (_questions == null || _questions.Count == 0)
            {
                return;
            }

            if (_quesVM.QuestionProcess < _questions.Count)
            {
                _quesVM.IsAnswering = (_quesVM.IsAnswering + 1) % 2;
                var question = _questions[_quesVM.QuestionProcess];
                _quesVM.Question = question.Question;
                _quesVM.QuestionId = question.Id;

                // An empty OptionC selects the two-option layout (AnswserType 0) with only A and
                // B; otherwise the four-option layout (AnswserType 1) is used, where each empty
                // option gets null Content.
                if (string.IsNullOrEmpty(question.OptionC))
                { //2 options
                    _quesVM.AnswserType = 0;
                    _quesVM.OptionAType1.Content = string.Format(_answerFormat[0], question.OptionA);
                    _quesVM.OptionBType1.Content = string.Format(_answerFormat[1], question.OptionB);
                }
                else
                { //4 options
                    _quesVM.AnswserType = 1;

                    _quesVM.OptionAType2.Content = string.IsNullOrEmpty(question.OptionA) ? null : string.Format(_answerFormat[0], question.OptionA);
                    _quesVM.OptionBType2.Content = string.IsNullOrEmpty(question.OptionB) ? null : string.Format(_answerFormat[1], question.OptionB);
                    _quesVM.OptionCType2.Content = string.IsNullOrEmpty(question.OptionC) ? null : string.Format(_answerFormat[2], question.OptionC);
                    _quesVM.OptionDType2.Content = string.IsNullOrEmpty(question.OptionD) ? null : string.Format(_answerFormat[3], question.OptionD);
                }
                // Advanced only after the question is shown, which is why RefreshQuestionExplain
                // subtracts one.
                _quesVM.QuestionProcess++;
                _quesVM.Tip = string.Format(TipFormat, _quesVM.QuestionProcess, _questions.Count);

            }
            // Re-enables the answers that CheckRightHandle disabled after the previous verdict.
            Publish(new EnableAnswerEvent() { cantouch = true });
        }
    }

    /// <summary>
    /// JSON payload carrying an explore id; Deserialize leaves ExploreId unchanged when the key is
    /// absent.
    /// </summary>
    public class RefreshQuestionDataEventBase : uFrame.MVVM.IJSonSerializable{
    
        private int _ExploreId;
        
        public int ExploreId {
            get {
                return this._ExploreId;
            }
            set {
                this._ExploreId = value;
            }
        }
        
        /// <summary>
        /// Writes one JSON object with the key ExploreId, the same key Deserialize reads back.
        /// </summary>
        public virtual string Serialize() {
            var serializer = new uFrame.Json.JSONClass();
            serializer.Add("ExploreId", new uFrame.Json.JSONData(this.ExploreId));
            return serializer.ToString();
        }
        
        public virtual void Deserialize(string json) {
            var jsonNode = uFrame.Json.JSON.Parse(json);
            if((jsonNode["ExploreId"] != null)) {
                this.ExploreId = jsonNode["ExploreId"].AsInt;
            }
        }

  }

  public class CheckRightEvent : CheckRightEventBase{
  }

  /// <summary>
  /// Payload of an answer: OptionId is sent to the server as answerId, and OptionIndex is the
  /// option's position, echoed back in RefreshOptionStateEvent.
  /// </summary>
  public class CheckRightEventBase : uFrame.MVVM.IJSonSerializable{
    
        private int _OptionId;

        private int _OptionIndex;
        
        public int OptionId {
            get {
                return this._OptionId;
            }
            set {
                this._OptionId = value;
            }
        }
        public int OptionIndex {
            get {
                return this._OptionIndex;
            }
            set {
                this._OptionIndex = value;
            }
        }
        
        public virtual string Serialize() {
            var serializer = new uFrame.Json.JSONClass();
            serializer.Add("OptionId", new uFrame.Json.JSONData(this.OptionId));
            serializer.Add("OptionIndex", new uFrame.Json.JSONData(this.OptionIndex));
            return serializer.ToString();
        }
        
        /// <summary>
        /// Each key is read only if present, so a missing key keeps the field's current value.
        /// </summary>
        public virtual void Deserialize(string json) {
            var jsonNode = uFrame.Json.JSON.Parse(json);
            if((jsonNode["OptionId"] != null)) {
                this.OptionId = jsonNode["OptionId"].AsInt;
            }
            if((jsonNode["OptionIndex"] != null)) {
                this.OptionIndex = jsonNode["OptionIndex"].AsInt;
            }
        }
  }

  public class EnableAnswerEvent : EnableAnswerEventBase{
  }

  /// <summary>
  /// Tells the view whether answer options accept input; the controller sends false after a verdict
  /// and true when a question is shown.
  /// </summary>
  public class EnableAnswerEventBase : uFrame.MVVM.IJSonSerializable{
    
        private bool _cantouch;
        
        public bool cantouch {
            get {
                return this._cantouch;
            }
            set {
                this._cantouch = value;
            }
        }
        public virtual string Serialize() {
            var serializer = new uFrame.Json.JSONClass();
            serializer.Add("cantouch", new uFrame.Json.JSONData(this.cantouch));
            return serializer.ToString();
        }
        
        public virtual void Deserialize(string json) {
            var jsonNode = uFrame.Json.JSON.Parse(json);
            if((jsonNode["cantouch"] != null)) {
                this.cantouch = jsonNode["cantouch"].AsBool;
            }
        }
  }

  public class RefreshOptionStateEvent : RefreshOptionStateEventBase{
  }

  /// <summary>
  /// Verdict for one option; the controller sets IsRight to 1 for a right answer and 0 for a wrong
  /// one.
  /// </summary>
  public class RefreshOptionStateEventBase : uFrame.MVVM.IJSonSerializable{
    
        private int _OptionIndex;
        
        private int _IsRight;
        
        public int OptionIndex {
            get {
                return this._OptionIndex;
            }
            set {
                this._OptionIndex = value;
            }
        }
        
        public int IsRight {
            get {
                return this._IsRight;
            }
            set {
                this._IsRight = value;
            }
        }
        
        public virtual string Serialize() {
            var serializer = new uFrame.Json.JSONClass();
            serializer.Add("OptionIndex", new uFrame.Json.JSONData(this.OptionIndex));
            serializer.Add("IsRight", new uFrame.Json.JSONData(this.IsRight));
            return serializer.ToString();
        }
        
        public virtual void Deserialize(string json) {
            var jsonNode = uFrame.Json.JSON.Parse(json);
            if((jsonNode["OptionIndex"] != null)) {
                this.OptionIndex = jsonNode["OptionIndex"].AsInt;
            }
            if((jsonNode["IsRight"] != null)) {
                this.IsRight = jsonNode["IsRight"].AsInt;
            }
        }
  }

  public class RefreshProcess : RefreshProcessBase{
  }

  /// <summary>
  /// Progress payload; PlaceQuestionController advances on the event itself and does not read
  /// Process.
  /// </summary>
  public class RefreshProcessBase : uFrame.MVVM.IJSonSerializable{
    
        private int _Process;
        
        public int Process {
            get {
                return this._Process;
            }
            set {
                this._Process = value;
            }
        }
        
        public virtual string Serialize() {
            var serializer = new uFrame.Json.JSONClass();
            serializer.Add("Process", new uFrame.Json.JSONData(this.Process));
            return serializer.ToString();
        }
        
        public virtual void Deserialize(string json) {
            var jsonNode = uFrame.Json.JSON.Parse(json);
            if((jsonNode["Process"] != null)) {
                this.Process = jsonNode["Process"].AsInt;
            }
        }
  }

  public class RefreshQuestionDataEvent : RefreshQuestionDataEventBase{
  }

    /// <summary>
    /// Each controller property creates its instance through the container on first read unless
    /// injection already set one, so repeated reads return the same instance.
    /// </summary>
    public class PlaceQuestionLoaderBase : uFrame.Kernel.SystemLoader {
        [uFrame.IOC.Inject]
        public virtual TaldeTec.PlaceQuestionController PlaceQuestionController {
            get {
                if((this._PlaceQuestionController == null)) {
                    this._PlaceQuestionController = (this.Container.CreateInstance(typeof(TaldeTec.PlaceQuestionController)) as TaldeTec.PlaceQuestionController);
                }
                return this._PlaceQuestionController;
            }
            set {
                this._PlaceQuestionController = value;
            }
        }
        
        [uFrame.IOC.Inject]
        public virtual TaldeTec.AnswerItemController AnswerItemController {
            get {
                if((this._AnswerItemController == null)) {
                    this._AnswerItemController = (this.Container.CreateInstance(typeof(TaldeTec.AnswerItemController)) as TaldeTec.AnswerItemController);
                }
                return this._AnswerItemController;
            }
            set {
                this._AnswerItemController = value;
            }
        }
        
        /// <summary>
        /// Registers a fresh view-model manager for each view model type, followed by its
        /// controller instance.
        /// </summary>
        public override void Load() {
            Container.RegisterViewModelManager<TaldeTec.PlaceQuestionViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.PlaceQuestionViewModel>());
            Container.RegisterController<TaldeTec.PlaceQuestionController>(this.PlaceQuestionController);
            Container.RegisterViewModelManager<TaldeTec.AnswerItemViewModel>(new uFrame.MVVM.ViewModels.ViewModelManager<TaldeTec.AnswerItemViewModel>());
            Container.RegisterController<TaldeTec.AnswerItemController>(this.AnswerItemController);
        }
        
        private TaldeTec.PlaceQuestionController _PlaceQuestionController;
        
        private TaldeTec.AnswerItemController _AnswerItemController;
  }

  public class PlaceQuestionLoader : PlaceQuestionLoaderBase{
    
    public override void Load() {

      base.Load();
    }

  }

  public class GetDataCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
  }

    /// <summary>
    /// View model for one answer option; Content holds the formatted option text the controller
    /// sets.
    /// </summary>
    public class AnswerItemViewModelBase : uFrame.MVVM.ViewModels.ViewModel{
        
        private uFrame.MVVM.ViewModels.P<string> _ContentProperty;
        
        public AnswerItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> ContentProperty {
            get {
                return this._ContentProperty;
            }
            set {
                this._ContentProperty = value;
            }
        }
        
        /// <summary>
        /// ContentProperty is created in Bind, so Content must not be read or written before Bind
        /// runs.
        /// </summary>
        public virtual string Content {
            get {
                return this.ContentProperty.Value;
            }
            set {
                ContentProperty.Value = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            this._ContentProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Content");
        }
        
        /// <summary>
        /// Read and Write use the same key "Content", so written text reads back unchanged.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            this.Content = stream.DeserializeString("Content");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("Content", this.Content);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // Lists the property created in Bind among the view model's properties.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ContentProperty, false, false, false, false));
        }
    }

  public class AnswerItemViewModel : AnswerItemViewModelBase {
        public AnswerItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
  }
}
