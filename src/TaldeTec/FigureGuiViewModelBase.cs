/*
 * View model holding a figure's name, id, type, label, picture and introduction, plus a GetFigure
 * command signal. Bind must run before anything else, because it creates the signal and every P<>
 * field, and the plain properties such as Name read and write through those fields' Value. Read
 * and Write move every value except FigurePicture through a serializer stream, using the same keys
 * that name the fields. FillCommands and FillProperties list the signal and the fields for the
 * view-model framework.
 */
using System.Collections.Generic;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    #region FigureGuiViewModelBase View Model
        
    public  partial class FigureGuiViewModelBase : ViewModel
    {
    
       /// <summary>
       /// Only passes the aggregator to ViewModel; no field or signal exists yet at this point.
       /// </summary>
       public FigureGuiViewModelBase(IEventAggregator aggregator) : base(aggregator){}
            
    
    
        /// <summary>
        /// These setters replace the whole field object, and anything assigned here before Bind is
        /// overwritten when Bind runs.
        /// </summary>
        public virtual P<string> NameProperty
        {
            get { return _NameProperty; }
            set { _NameProperty = value; }
        }
        
        public virtual P<int> FigureIdProperty
        {
            get { return _FigureIdProperty; }
            set { _FigureIdProperty = value; }
        }
        
        public virtual P<int> FigureTypeProperty
        {
            get { return _FigureTypeProperty; }
            set { _FigureTypeProperty = value; }
        }
        
        public virtual P<string> FigureLabelProperty
        {
            get { return _FigureLabelProperty; }
            set { _FigureLabelProperty = value; }
        }
               
        
        
        public virtual P<Texture2D> FigurePictureProperty
        {
            get { return _FigurePictureProperty; }
            set { _FigurePictureProperty = value; }
        }
               
        
        
        public virtual P<string> IntroduceProperty
        {
            get { return _IntroduceProperty; }
            set { _IntroduceProperty = value; }
        }
               
               
        
        /// <summary>
        /// Reads NameProperty.Value, so it throws NullReferenceException if Bind has not yet
        /// created the field. The five properties below work the same way.
        /// </summary>
        public virtual string Name
        {
             get { return NameProperty.Value; }
             set { NameProperty.Value = value; }   
        }
        
        public virtual int FigureId
        {
             get { return FigureIdProperty.Value; }
             set { FigureIdProperty.Value = value; }   
        }
        
        public virtual int FigureType
        {
             get { return FigureTypeProperty.Value; }
             set { FigureTypeProperty.Value = value; }   
        }
        
        public virtual string FigureLabel
        {
             get { return FigureLabelProperty.Value; }
             set { FigureLabelProperty.Value = value; }   
        }
        
        public virtual Texture2D FigurePicture
        {
             get { return FigurePictureProperty.Value; }
             set { FigurePictureProperty.Value = value; }   
        }
        
        public virtual string Introduce
        {
             get { return IntroduceProperty.Value; }
             set { IntroduceProperty.Value = value; }   
        }
        



        /// <summary>
        /// Null until Bind runs. ExecuteGetFigure and the view components push commands into it.
        /// </summary>
        public virtual Signal<GetFigureCommand> GetFigure
        {
            get { return _GetFigure; }
            set { _GetFigure = value; }
        }
            
        
        /// <summary>
        /// base.Bind runs first so the ViewModel setup happens before this class's signal and
        /// fields are created. Calling Bind again replaces each field with a new object.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.GetFigure = new Signal<GetFigureCommand>(this);
            
            // The name strings match the keys that Read and Write use; for example "FigureId"
            // names both the field and the serialized int.
            _NameProperty = new P<string>(this, "Name");
            _FigureIdProperty = new P<int>(this, "FigureId");
            _FigureTypeProperty = new P<int>(this, "FigureType");
            _FigureLabelProperty = new P<string>(this, "FigureLabel");
            _FigurePictureProperty = new P<Texture2D>(this, "FigurePicture");
            _IntroduceProperty = new P<string>(this, "Introduce");
            

        }
        
        
        
        /// <summary>
        /// Sends a GetFigureCommand with no Sender and with Argument left at 0, unlike the view
        /// components' helpers, which set Sender.
        /// </summary>
        public virtual void ExecuteGetFigure()
        {
            GetFigure.OnNext(new GetFigureCommand()
            {  
             });
        }
        
        
        /// <summary>
        /// Each value goes through its plain property, so Bind must have run. FigurePicture is not
        /// read and keeps its current value.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
         	 base.Read(stream);
             Name= stream.DeserializeString("Name");
             FigureId= stream.DeserializeInt("FigureId");
             FigureType= stream.DeserializeInt("FigureType");
             FigureLabel= stream.DeserializeString("FigureLabel");
             Introduce= stream.DeserializeString("Introduce");
            
        }

        /// <summary>
        /// Writes the same five keys that Read reads; the Texture2D picture is not written.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
             base.Write(stream);
             stream.SerializeString("Name", Name);
             stream.SerializeInt("FigureId", FigureId);
             stream.SerializeInt("FigureType", FigureType);
             stream.SerializeString("FigureLabel", FigureLabel);
             stream.SerializeString("Introduce", Introduce);
		}
		
		
        /// <summary>
        /// Registers GetFigure with ParameterType void, so the Argument on GetFigureCommand is not
        /// described as a parameter here.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
           list.Add(new ViewModelCommandInfo("GetFigure",this.GetFigure) { ParameterType = typeof(void)});
			
        }
        

        /// <summary>
        /// Lists all six fields after the base list, including FigurePicture, which Read and Write
        /// skip. The four flags are false for every entry.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
        
           list.Add(new ViewModelPropertyInfo(_NameProperty, false, false,false, false));
           list.Add(new ViewModelPropertyInfo(_FigureIdProperty, false, false,false, false));
           list.Add(new ViewModelPropertyInfo(_FigureTypeProperty, false, false,false, false));
           list.Add(new ViewModelPropertyInfo(_FigureLabelProperty, false, false,false, false));
           list.Add(new ViewModelPropertyInfo(_FigurePictureProperty, false, false,false, false));
           list.Add(new ViewModelPropertyInfo(_IntroduceProperty, false, false,false, false));
        }
    }
    #endregion
}
