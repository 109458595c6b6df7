/*
 * Turns a chosen exploration point into the screen for its type. SelectExplore packs the route,
 * the point, the DTOs and the type pair into an UpdateExploreEvent, and OpenEventHandle opens the
 * lucky box, question, tap or AR screen from it.
 */
using FensaBex.Common;
using uFrame.Kernel;
using FensaBex.TaldeTec.View;
using System;
using UnityEngine;

namespace TaldeTec
{
    public class ExploreEvenSelect : MonoBehaviour
    {
        /// <summary>
        /// exploreDto must not be null, because its Type and SubType are read here.
        /// </summary>
        public static void SelectExplore(int routeId, int exploreId,ExploreDto exploreDto,ExploreRoleDto exploreRoleDto )
        {
            OpenEventHandle(new UpdateExploreEvent
            {
                RouteId = routeId,
                ExploreId = exploreId,
                ExploreDto = exploreDto,
                ExploreType = (int)exploreDto.Type,
                ExploreSubType = exploreDto.SubType,
                ExploreRoleDto = exploreRoleDto  
            });
        }

        private static void OpenEventHandle(UpdateExploreEvent evt)
        {
            // NoType points open LuckyBoxGui or the AR GUI, and other NoType subtypes open
            // nothing. For other types, Culture, Person and Tape open the question, AR and tap
            // GUIs. Only the AR GUI receives the whole event; the others get the point id.
            if (evt.ExploreType == (int)ExploreType.NoType)
            {
                if ((NoType)evt.ExploreSubType == NoType.LuckBox)
                {
                    GuiManager.Instance.Open<LuckyBoxGui>(evt.ExploreId);
                    return;
                }
                else if ((NoType)evt.ExploreSubType == NoType.History)
                {
                    GuiManager.Instance.Open<ExploreARGui>(evt); return;
                }
            }
            else
            {
                switch ((ImType)evt.ExploreSubType)
                {
                    case ImType.Culture:
                        GuiManager.Instance.Open<ExploreQuestionGui>(evt.ExploreId);
                        break;
                    case ImType.Person:
                        GuiManager.Instance.Open<ExploreARGui>(evt);
                        break;
                    case ImType.Tape:
                        GuiManager.Instance.Open<ExploreTapGui>(evt.ExploreId);
                        break;
                }

            }
        }
    }
}
