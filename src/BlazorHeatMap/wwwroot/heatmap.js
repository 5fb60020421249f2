// Browser side of the heat map (SfHeatMap): passes mouse, touch and resize events of the heat map
// element to its [JSInvokable] methods, and draws what the .NET side asks for: the cell tooltip,
// the template tooltip position, cell dimming and the drag-selection rectangle.
// Load after the vendor stand-in script, which creates window.sfBlazor.
(function () {
    'use strict';

    // State of each initialised heat map, by its id.
    const instances = {};

    // Calls a .NET method once the calls before it have finished. A call with a key (pointer
    // moves) replaces a waiting call with the same key, so moves do not pile up.
    function invoke(state, method, args, key) {
        if (key && state.waiting[key]) {
            state.waiting[key].args = args;
            return;
        }
        const call = { method: method, args: args };
        if (key) {
            state.waiting[key] = call;
        }
        state.queue = state.queue.then(function () {
            if (key) {
                delete state.waiting[key];
            }
            return state.dotnet.invokeMethodAsync(call.method, ...call.args);
        }).catch(function (error) {
            console.error(error);
        });
    }

    function svgOf(state) {
        return document.getElementById(state.id + '_svg') || state.element;
    }

    // Position and size of the svg in whole pixels; .NET reads it as Dictionary<string, int>.
    function elementSize(state) {
        const box = svgOf(state).getBoundingClientRect();
        return { left: Math.round(box.left), top: Math.round(box.top), width: Math.round(box.width), height: Math.round(box.height) };
    }

    // The point of a mouse event, or the changed touch of a touch event.
    function pointOf(e) {
        return e.changedTouches && e.changedTouches.length ? e.changedTouches[0] : e;
    }

    // Id of the element under the pointer, or of its nearest ancestor with an id.
    function targetId(state, e) {
        const point = pointOf(e);
        let element = e.type.indexOf('touch') === 0 ? document.elementFromPoint(point.clientX, point.clientY) : e.target;
        while (element && !element.id && element !== state.element) {
            element = element.parentElement;
        }
        return element && element.id ? element.id : state.id;
    }

    // HeatMapMouseEventArgs as .NET reads it.
    function mouseArgs(state, e, type) {
        const point = pointOf(e);
        return {
            clientX: point.clientX,
            clientY: point.clientY,
            type: type || e.type,
            target: targetId(state, e),
            pointerType: e.pointerType || (e.type.indexOf('touch') === 0 ? 'touch' : 'mouse'),
            ctrlKey: !!(e.ctrlKey || e.metaKey),
            changedTouches: { clientX: point.clientX, clientY: point.clientY }
        };
    }

    // The Ctrl key adds to the selection only when several cells may be selected.
    function checkCtrlKey(state, e) {
        return !!(e.ctrlKey || e.metaKey) && state.enableMultiSelect;
    }

    // Selection bounds of a click without drag: a rectangle of no size at the pointer.
    function pointBounds(e) {
        const point = pointOf(e);
        return { left: point.clientX, top: point.clientY, right: point.clientX, bottom: point.clientY, width: 0, height: 0 };
    }

    // A template tooltip is rendered while the pointer is on the cells.
    function isTemplateRendered(state, e) {
        const point = pointOf(e);
        return isOnCells(state, point.clientX, point.clientY);
    }

    // Drag selection: rectangle between the press point and the pointer, kept inside the cells.
    function dragBounds(state, e) {
        const group = document.getElementById(state.id + '_Container_RectGroup');
        const area = group ? group.getBoundingClientRect() : svgOf(state).getBoundingClientRect();
        const clamp = function (value, min, max) { return Math.min(Math.max(value, min), max - 1); };
        const x1 = clamp(state.down.x, area.left, area.right);
        const y1 = clamp(state.down.y, area.top, area.bottom);
        const x2 = clamp(e.clientX, area.left, area.right);
        const y2 = clamp(e.clientY, area.top, area.bottom);
        const left = Math.min(x1, x2);
        const top = Math.min(y1, y2);
        const right = Math.max(x1, x2);
        const bottom = Math.max(y1, y2);
        return { left: left, top: top, right: right, bottom: bottom, width: right - left, height: bottom - top };
    }

    function drawSelectionRect(state, bounds) {
        let rect = document.getElementById(state.id + '_selectedCells');
        if (!rect) {
            rect = document.createElement('div');
            rect.id = state.id + '_selectedCells';
            rect.style.cssText = 'position:absolute; pointer-events:none; z-index:2; border:1px solid #0078d4; background:rgba(0,120,212,0.15);';
            state.element.appendChild(rect);
        }
        const host = state.element.getBoundingClientRect();
        rect.style.left = (bounds.left - host.left) + 'px';
        rect.style.top = (bounds.top - host.top) + 'px';
        rect.style.width = bounds.width + 'px';
        rect.style.height = bounds.height + 'px';
    }

    function removeSelectionRect(state) {
        const rect = document.getElementById(state.id + '_selectedCells');
        if (rect) {
            rect.remove();
        }
    }

    // Browsers follow a tap with mouse events; the touch handlers have dealt with the tap already.
    function isAfterTouch(state) {
        return Date.now() - state.lastTouch < 800;
    }

    // True when the point lies on the cells (or on the labels drawn over them).
    function isOnCells(state, x, y) {
        const group = document.getElementById(state.id + '_Container_RectGroup');
        const area = group ? group.getBoundingClientRect() : null;
        return !!area && x >= area.left && x <= area.right && y >= area.top && y <= area.bottom;
    }

    function onMouseDown(state, e) {
        if (e.button === 0 && !isAfterTouch(state)) {
            state.down = { x: e.clientX, y: e.clientY, onCell: isOnCells(state, e.clientX, e.clientY) };
            state.dragBounds = null;
            if (state.down.onCell && state.allowSelection) {
                // Keeps the browser from selecting the cell labels while dragging.
                e.preventDefault();
            }
        }
    }

    function onMouseMove(state, e) {
        if (isAfterTouch(state)) {
            return;
        }
        // A drag that starts on a cell draws a selection rectangle when rectangle cells may be
        // selected several at a time.
        if (state.down && state.down.onCell && state.allowSelection && state.enableMultiSelect && state.isRect) {
            const bounds = dragBounds(state, e);
            if (state.dragBounds || bounds.width > 3 || bounds.height > 3) {
                if (!state.dragBounds) {
                    // The tooltip of the cell where the drag began would cover the rectangle.
                    window.sfBlazor.HeatMap.fadeOut(state.id, true, false);
                }
                state.dragBounds = bounds;
                drawSelectionRect(state, bounds);
                return;
            }
        }
        invoke(state, 'HeatMapMouseMove', [mouseArgs(state, e), elementSize(state), isTemplateRendered(state, e), false], 'move');
    }

    function onMouseUp(state, e) {
        if (isAfterTouch(state)) {
            return;
        }
        const bounds = state.dragBounds || pointBounds(e);
        state.selectionRectCreated = !!state.dragBounds;
        state.down = null;
        state.dragBounds = null;
        removeSelectionRect(state);
        invoke(state, 'HeatMapMouseUp', [mouseArgs(state, e), bounds, elementSize(state), false, checkCtrlKey(state, e)]);
    }

    function onClick(state, e) {
        const isTouch = e.pointerType === 'touch';
        const now = Date.now();
        // On touch screens a second tap soon after the first counts as a double tap.
        const isDoubleTap = isTouch && now - state.lastTap < 300;
        state.lastTap = isTouch ? now : 0;
        invoke(state, 'HeatMapMouseClick', [mouseArgs(state, e), elementSize(state), isTouch && state.tapHold, state.selectionRectCreated, isDoubleTap, false]);
        state.selectionRectCreated = false;
    }

    function onDoubleClick(state, e) {
        invoke(state, 'HeatMapMouseClick', [mouseArgs(state, e), elementSize(state), false, false, true, false]);
    }

    function onContextMenu(state, e) {
        invoke(state, 'HeatMapMouseClick', [mouseArgs(state, e), elementSize(state), false, false, false, true]);
    }

    function onMouseLeave(state, e) {
        const bounds = state.dragBounds;
        state.down = null;
        state.dragBounds = null;
        removeSelectionRect(state);
        invoke(state, 'HeatMapMouseLeave', [mouseArgs(state, e, 'mouseleave'), bounds, elementSize(state), false, checkCtrlKey(state, e)]);
        invoke(state, 'RemoveTooltip', [false, state.id]);
    }

    function onTouchStart(state, e) {
        clearTimeout(state.touchTimer);
        state.tapHold = false;
        // A touch held for half a second is a tap-hold.
        state.touchTimer = setTimeout(function () { state.tapHold = true; }, 500);
        invoke(state, 'HeatMapMouseMove', [mouseArgs(state, e, 'touchstart'), elementSize(state), isTemplateRendered(state, e), true], 'move');
    }

    function onTouchMove(state, e) {
        invoke(state, 'HeatMapMouseMove', [mouseArgs(state, e), elementSize(state), isTemplateRendered(state, e), true], 'move');
    }

    function onTouchEnd(state, e) {
        clearTimeout(state.touchTimer);
        state.lastTouch = Date.now();
        invoke(state, 'HeatMapMouseUp', [mouseArgs(state, e), pointBounds(e), elementSize(state), state.tapHold, false]);
        // Touch tooltips are taken away after a moment, as there is no pointer to leave.
        state.touchTimer = setTimeout(function () { invoke(state, 'RemoveTooltip', [false, state.id]); }, 1500);
    }

    // Size of the element without the drawn svg, so that a height taken from the content does not
    // grow with every measuring.
    function naturalSize(element) {
        const svg = element.querySelector('svg');
        const display = svg ? svg.style.display : '';
        if (svg) {
            svg.style.display = 'none';
        }
        const box = element.getBoundingClientRect();
        if (svg) {
            svg.style.display = display;
        }
        return { width: box.width, height: box.height };
    }

    function onResize(state) {
        clearTimeout(state.resizeTimer);
        state.resizeTimer = setTimeout(function () {
            const size = naturalSize(state.element);
            if (size.width !== state.size.width || size.height !== state.size.height) {
                state.size = size;
                invoke(state, 'ResizeBound', [size.height, size.width]);
            }
        }, 500);
    }

    function isDark(theme) {
        return /dark|highcontrast/i.test(theme || '');
    }

    // Dims every cell but the one under the pointer; the previous values are kept to undo it.
    function highlightCell(state, cellId) {
        restoreHighlight(state);
        const group = document.getElementById(state.id + '_Container_RectGroup');
        if (!group) {
            return;
        }
        group.querySelectorAll('[id*="_HeatMapRect_"]').forEach(function (cell) {
            state.highlighted.push({ cell: cell, opacity: cell.getAttribute('opacity') });
            cell.setAttribute('opacity', cell.id === cellId ? '1' : '0.5');
        });
    }

    function restoreHighlight(state) {
        state.highlighted.forEach(function (item) {
            if (item.opacity === null) {
                item.cell.removeAttribute('opacity');
            } else {
                item.cell.setAttribute('opacity', item.opacity);
            }
        });
        state.highlighted = [];
    }

    function textOf(value) {
        const span = document.createElement('span');
        span.textContent = value == null ? '' : String(value);
        return span.innerHTML;
    }

    // The element the tooltip is drawn in: the tooltip host the component renders. There is none
    // when tooltips are off or a template shows them.
    function tooltipHost(state, tooltipId) {
        return document.getElementById(tooltipId);
    }

    window.sfBlazor = window.sfBlazor || {};
    window.sfBlazor.HeatMap = {
        // Wires the events of the heat map element (the div with the heat map id) to dotnetRef.
        // The selection flags are those setSelectionProperty takes.
        initialize: function (id, element, dotnetRef, allowSelection, enableMultiSelect, isRect) {
            element = element || document.getElementById(id);
            if (!element || instances[id]) {
                return;
            }
            const state = {
                id: id,
                element: element,
                dotnet: dotnetRef,
                queue: Promise.resolve(),
                waiting: {},
                allowSelection: !!allowSelection,
                enableMultiSelect: enableMultiSelect !== false,
                isRect: isRect !== false,
                highlighted: [],
                lastTap: 0,
                lastTouch: 0,
                size: naturalSize(element),
                listeners: []
            };
            const listen = function (target, name, handler, options) {
                const listener = function (e) { handler(state, e); };
                target.addEventListener(name, listener, options);
                state.listeners.push([target, name, listener, options]);
            };
            listen(element, 'mousedown', onMouseDown);
            listen(element, 'mousemove', onMouseMove);
            listen(element, 'mouseup', onMouseUp);
            listen(element, 'click', onClick);
            listen(element, 'dblclick', onDoubleClick);
            listen(element, 'contextmenu', onContextMenu);
            listen(element, 'mouseleave', onMouseLeave);
            listen(element, 'touchstart', onTouchStart, { passive: true });
            listen(element, 'touchmove', onTouchMove, { passive: true });
            listen(element, 'touchend', onTouchEnd, { passive: true });
            listen(window, 'resize', onResize);
            instances[id] = state;
        },

        // "width:W, height:H" of the heat map element, the form CalculateAvailableSize parses.
        getElementSize: function (element, id) {
            element = element || document.getElementById(id);
            if (!element) {
                return null;
            }
            const size = naturalSize(element);
            if (instances[id]) {
                instances[id].size = size;
            }
            return 'width:' + size.width + ', height:' + size.height;
        },

        // Remembers the selection options the pointer handling follows.
        setSelectionProperty: function (id, allowSelection, enableMultiSelect, isRect) {
            const state = instances[id];
            if (state) {
                state.allowSelection = !!allowSelection;
                state.enableMultiSelect = !!enableMultiSelect;
                state.isRect = !!isRect;
            }
        },

        // Shows the given cells at full opacity. When they are only some of the cells, the others
        // are dimmed as the component draws unselected cells.
        removeOpacity: function (id, cellIds) {
            const group = document.getElementById(id + '_Container_RectGroup');
            const state = instances[id];
            if (!group || !cellIds || cellIds.length === 0) {
                return;
            }
            if (state) {
                state.highlighted = [];
            }
            const cells = group.querySelectorAll('[id*="_HeatMapRect_"]');
            const selected = new Set(cellIds);
            const all = selected.size >= cells.length;
            cells.forEach(function (cell) {
                cell.setAttribute('opacity', all || selected.has(cell.id) ? '1' : '0.3');
            });
        },

        // Draws the tooltip of a cell (rect in svg coordinates, text in rect.displayText) above it,
        // or beside a vertical smart legend (isHorizontalGradient false). tooltipRef is not used.
        renderTooltip: function (id, tooltipId, tooltipRef, rect, areaRect, allowCellHighlighting, isSingleCellSelected, isSelection, textStyle, fill, border, theme, header, isHorizontalGradient) {
            const state = instances[id];
            const svg = document.getElementById(id + '_svg');
            if (!state || !svg || !rect) {
                return;
            }
            clearTimeout(state.fadeTimer);
            textStyle = textStyle || {};
            const dark = isDark(theme);
            const host = tooltipHost(state, tooltipId);
            if (!host) {
                return;
            }
            let tip = document.getElementById(tooltipId + '_text');
            if (!tip) {
                tip = document.createElement('div');
                tip.id = tooltipId + '_text';
                host.appendChild(tip);
            }
            const borderWidth = border && border.width > 0 ? border.width : 0;
            tip.style.cssText = 'position:absolute; white-space:nowrap; padding:5px 8px; border-radius:4px; transition:opacity 0.2s; opacity:1;' +
                'background:' + (fill || (dark ? '#F4F4F4' : '#363F4C')) + ';' +
                'color:' + (textStyle.color || (dark ? '#282727' : '#FFFFFF')) + ';' +
                'font-family:' + (textStyle.fontFamily || 'Segoe UI, sans-serif') + ';' +
                'font-size:' + (textStyle.size || '12px') + ';' +
                'font-style:' + (textStyle.fontStyle || 'normal') + ';' +
                'font-weight:' + (textStyle.fontWeight || 'normal') + ';' +
                (borderWidth ? 'border:' + borderWidth + 'px solid ' + (border.color || 'transparent') + ';' : '');
            // The header may use ${point.x}, ${point.y} and ${point.value}.
            const headerText = (header || '').replace(/\$\{point\.x\}/g, textOf(rect.xLabel)).replace(/\$\{point\.y\}/g, textOf(rect.yLabel)).replace(/\$\{point\.value\}/g, textOf(rect.value));
            const lines = String(rect.displayText == null ? '' : rect.displayText).split(/<br\s*\/?>/i).map(textOf);
            tip.innerHTML = (headerText ? '<div>' + headerText + '</div>' : '') + lines.join('<br>');

            // Place it in svg coordinates, kept inside the svg, then move it into the host.
            const svgBox = svg.getBoundingClientRect();
            const width = tip.offsetWidth;
            const height = tip.offsetHeight;
            let x;
            let y;
            if (isHorizontalGradient === false) {
                x = rect.x + (areaRect ? areaRect.width : 0) + 8;
                y = rect.y - height / 2;
            } else {
                x = rect.x + (rect.width || 0) / 2 - width / 2;
                y = rect.y - height - 8;
                if (y < 0) {
                    y = rect.y + (rect.height || 0) + 8;
                }
            }
            x = Math.max(0, Math.min(x, svgBox.width - width));
            y = Math.max(0, Math.min(y, svgBox.height - height));
            const hostBox = host.getBoundingClientRect();
            tip.style.left = (svgBox.left + x - hostBox.left) + 'px';
            tip.style.top = (svgBox.top + y - hostBox.top) + 'px';

            if (allowCellHighlighting && !isSelection && !isSingleCellSelected && rect.id) {
                highlightCell(state, rect.id);
            }
        },

        // Shows the template tooltip the component rendered (id + "_Tooltip") beside the pointer;
        // mouseX and mouseY are relative to the svg.
        renderTooltipTemplate: function (id, mouseX, mouseY) {
            const place = function (retry) {
                const tooltip = document.getElementById(id + '_Tooltip');
                const svg = document.getElementById(id + '_svg');
                if (!tooltip || !svg) {
                    // The render that adds the template may not have reached the page yet.
                    if (retry) {
                        requestAnimationFrame(function () { place(false); });
                    }
                    return;
                }
                const svgBox = svg.getBoundingClientRect();
                const parent = (tooltip.offsetParent || document.body).getBoundingClientRect();
                const width = tooltip.offsetWidth;
                const height = tooltip.offsetHeight;
                let x = mouseX + 10;
                let y = mouseY + 10;
                if (x + width > svgBox.width) {
                    x = Math.max(0, mouseX - width - 10);
                }
                if (y + height > svgBox.height) {
                    y = Math.max(0, mouseY - height - 10);
                }
                tooltip.style.left = (svgBox.left + x - parent.left) + 'px';
                tooltip.style.top = (svgBox.top + y - parent.top) + 'px';
                tooltip.style.visibility = 'visible';
            };
            place(true);
        },

        // Fades the cell tooltip out and undoes the hover dimming; removeLabel also hides the
        // template tooltip.
        fadeOut: function (id, isSingleCellSelected, removeLabel) {
            const state = instances[id];
            const tip = document.getElementById(id + '_tooltip_text');
            if (state) {
                restoreHighlight(state);
            }
            if (tip) {
                tip.style.opacity = '0';
                const remove = function () { tip.remove(); };
                if (state) {
                    clearTimeout(state.fadeTimer);
                    state.fadeTimer = setTimeout(remove, 200);
                } else {
                    remove();
                }
            }
            const template = document.getElementById(id + '_Tooltip');
            if (removeLabel && template) {
                template.style.visibility = 'hidden';
            }
        },

        // Character widths at a font size of 100px for the fonts "weight_style_family": codes 33
        // to 590 for each key in order, and {Width, Height} of each "char_fontkey" in distinctKeys.
        getCharCollectionSize: function (fontKeys, distinctKeys) {
            const context = document.createElement('canvas').getContext('2d');
            const setFont = function (key) {
                const parts = key.split('_');
                context.font = (parts[1] || 'normal') + ' ' + (parts[0] || 'normal') + ' 100px ' + (parts.slice(2).join('_') || 'sans-serif');
            };
            const characterSizeList = [];
            (fontKeys || []).forEach(function (key) {
                setFont(key);
                for (let code = 33; code <= 590; code++) {
                    characterSizeList.push(String(Math.round(context.measureText(String.fromCharCode(code)).width)));
                }
            });
            const distinctCharacterList = {};
            (distinctKeys || []).forEach(function (key) {
                setFont(key.substring(2));
                distinctCharacterList[key] = { Width: context.measureText(key.charAt(0)).width, Height: 133 };
            });
            return JSON.stringify({ characterSizeList: characterSizeList, distinctCharacterList: distinctCharacterList });
        },

        // Removes the event wiring and what this script added to the page.
        destroy: function (id) {
            const state = instances[id];
            if (!state) {
                return;
            }
            state.listeners.forEach(function (item) {
                item[0].removeEventListener(item[1], item[2], item[3]);
            });
            clearTimeout(state.touchTimer);
            clearTimeout(state.resizeTimer);
            clearTimeout(state.fadeTimer);
            removeSelectionRect(state);
            const tip = document.getElementById(id + '_tooltip_text');
            if (tip) {
                tip.remove();
            }
            delete instances[id];
        }
    };
})();
