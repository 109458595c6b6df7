/*
 * Item controller for comment view models; initialization adds nothing beyond
 * InitializeCommentItem in the base class.
 */
using UnityEngine;
using TaldeTec;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;
using UniRx;

public class CommentItemController : CommentItemControllerBase {
    
    public override void InitializeCommentItem(CommentItemViewModel viewModel)
    {
        base.InitializeCommentItem(viewModel);
    }
}
